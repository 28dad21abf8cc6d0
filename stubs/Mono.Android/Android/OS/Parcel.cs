// Stand-in for Android (Xamarin's Mono.Android): parcels keep written values in order and read
// them back in the same order.
using System.Collections.Generic;

namespace Android.OS
{
    /// <summary>
    /// Positions here count written values, not bytes as on Android, and reading past the last
    /// value throws instead of giving zero.
    /// </summary>
    public interface IParcelable
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }

    [System.Flags]
    public enum ParcelableWriteFlags { None = 0, ReturnValue = 1 }

    public sealed class Parcel : Java.Lang.Object
    {
        readonly List<object> values = new List<object>();
        int position;

        Parcel() { }

        public static Parcel Obtain() => new Parcel();

        public int DataPosition() => position;
        public void SetDataPosition(int pos) { position = pos; }
        public void Recycle() { values.Clear(); position = 0; }

        public void WriteInt(int val) { values.Add(val); }
        public void WriteString(string val) { values.Add(val); }
        public int ReadInt() => (int)values[position++];
        public string ReadString() => (string)values[position++];
    }
}
