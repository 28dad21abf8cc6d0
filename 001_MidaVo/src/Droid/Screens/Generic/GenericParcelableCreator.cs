using System;
using Android.OS;

namespace MidaVo.Droid.Screens.Generic
{
    /// <summary>
    /// The CREATOR of a parcelable type: rebuilds an object from the parcel it was written to.
    /// </summary>
    public sealed class GenericParcelableCreator<T> : Java.Lang.Object, IParcelableCreator where T : Java.Lang.Object, new()
    {
        readonly Func<Parcel, T> create;

        public GenericParcelableCreator(Func<Parcel, T> createFromParcelFunc)
        {
            create = createFromParcelFunc;
        }

        public Java.Lang.Object CreateFromParcel(Parcel source)
        {
            return create(source);
        }

        public Java.Lang.Object[] NewArray(int size)
        {
            return new T[size];
        }
    }
}
