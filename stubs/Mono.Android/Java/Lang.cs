// Stand-in for Android (Xamarin's Mono.Android): java.lang as the app sees it, in memory.
using System.Collections.Generic;
using System.Threading;

namespace Java.Lang
{
    /// <summary>Base of every Java peer. Handle names the object in the stand-in's JNI table.</summary>
    public class Object : System.IDisposable
    {
        static long lastHandle;
        static readonly Dictionary<System.IntPtr, Object> handles = new Dictionary<System.IntPtr, Object>();
        System.IntPtr handle;

        public System.IntPtr Handle
        {
            get
            {
                lock (handles)
                {
                    if (handle == System.IntPtr.Zero)
                    {
                        handle = new System.IntPtr(Interlocked.Increment(ref lastHandle));
                        handles[handle] = this;
                    }
                    return handle;
                }
            }
        }

        public Class Class => Class.ForType(GetType());

        /// <summary>
        /// The ownership argument is ignored, and only objects that have already been given a
        /// handle here are found; Mono.Android can also wrap a Java object it has not seen before.
        /// </summary>
        public static T GetObject<T>(System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer) where T : class
        {
            lock (handles) return handles.TryGetValue(handle, out var o) ? o as T : null;
        }

        public void Dispose() { Dispose(true); }
        /// <summary>
        /// Releases nothing here; in Mono.Android, disposing drops the object's JNI reference.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        /// <summary>
        /// An int goes into a private box, not a Java.Lang.Integer as in Mono.Android, so only the
        /// explicit casts below can read it back.
        /// </summary>
        public static implicit operator Object(int value) => new Boxed(value);
        public static implicit operator Object(byte[] value) => value == null ? null : new Boxed(value);
        public static explicit operator int(Object value) => (int)((Boxed)value).Value;
        public static explicit operator byte[](Object value) => (byte[])((Boxed)value)?.Value;
        public static explicit operator string(Object value) => value?.ToString();

        /// <summary>A .NET value carried as a Java object.</summary>
        internal sealed class Boxed : Object
        {
            public readonly object Value;
            public Boxed(object value) { Value = value; }
            public override string ToString() => Value?.ToString();
        }
    }

    public sealed class String : Object
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public String(byte[] bytes) : this(bytes, 0, bytes.Length) { }
        public String(byte[] bytes, int offset, int count) { value = System.Text.Encoding.UTF8.GetString(bytes, offset, count); }
        public override string ToString() => value;
        public override bool Equals(object obj) => obj is String s && s.value == value;
        public override int GetHashCode() => value == null ? 0 : value.GetHashCode();
        public static explicit operator String(string value) => value == null ? null : new String(value);
    }

    public sealed class Class : Object
    {
        static readonly Dictionary<System.Type, Class> classes = new Dictionary<System.Type, Class>();
        internal System.Type Type { get; private set; }

        internal static Class ForType(System.Type type)
        {
            lock (classes)
            {
                if (!classes.TryGetValue(type, out var c)) classes[type] = c = new Class { Type = type };
                return c;
            }
        }

        internal static Class FromHandle(System.IntPtr handle) => GetObject<Class>(handle, Android.Runtime.JniHandleOwnership.DoNotTransfer);
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class Thread : Object
    {
        public static void Sleep(long millis) { System.Threading.Thread.Sleep((int)millis); }
    }
}

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        readonly System.Guid value;
        UUID(System.Guid value) { this.value = value; }
        public static UUID FromString(string name) => new UUID(System.Guid.Parse(name));
        public override string ToString() => value.ToString();
    }
}

namespace Java.Interop
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class ExportAttribute : System.Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class ExportFieldAttribute : System.Attribute
    {
        public ExportFieldAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
