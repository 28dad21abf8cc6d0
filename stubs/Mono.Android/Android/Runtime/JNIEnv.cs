// Stand-in for Android (Xamarin's Mono.Android): the JNI calls the app makes, resolved to the
// stand-in's own objects and methods.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public struct JValue
    {
        internal readonly object Value;
        public JValue(int value) { Value = value; }
        public JValue(bool value) { Value = value; }
        public JValue(long value) { Value = value; }
        public JValue(IntPtr value) { Value = value; }
    }

    public static class JNIEnv
    {
        /// <summary>A method of a stand-in class, looked up by its Java name.</summary>
        sealed class MethodRef : Java.Lang.Object
        {
            public MethodInfo Method;
        }

        public static IntPtr GetMethodID(IntPtr jclass, string name, string signature)
        {
            Type type = Java.Lang.Class.FromHandle(jclass).Type;
            int argCount = signature.Substring(1, signature.IndexOf(')') - 1).Length;
            // Names match ignoring case, and the method is picked by name and argument count; JNI
            // needs the exact name and the full signature.
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name.Equals(name, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == argCount);
            return new MethodRef { Method = method }.Handle;
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
        {
            var target = Java.Lang.Object.GetObject<Java.Lang.Object>(jobject, JniHandleOwnership.DoNotTransfer);
            var method = Java.Lang.Object.GetObject<MethodRef>(jmethod, JniHandleOwnership.DoNotTransfer).Method;
            var result = (Java.Lang.Object)method.Invoke(target, parms.Select(p => p.Value).ToArray());
            return result == null ? IntPtr.Zero : result.Handle;
        }
    }
}
