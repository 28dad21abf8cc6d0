/*
 * Holds one tab's id, name, parameter and two image paths, and lets Android flatten it into a
 * Parcel and rebuild it. WriteToParcel writes the five values in a fixed order, and the private
 * Parcel constructor reads them back in that same order. The exported CREATOR field gives Android
 * a creator that calls that constructor.
 */
using System;
using Java.Lang;
using Android.OS;
using Android.Runtime;

namespace MidaVo.Droid.Screens.Generic
{
    public sealed class GenericTabClass : Java.Lang.Object, IParcelable
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string FunctionParameter { get; set; }

        public string ImageSelectedPath { get; set; }

        public string ImageUnselectedPath { get; set; }

        public GenericTabClass()
        {

        }

        public GenericTabClass(int id, string name, string functionParameter, string imageSelectedPath, string imageUnselectedPath)
        {
            this.Id = id;
            this.Name = name;
            this.FunctionParameter = functionParameter;
            this.ImageSelectedPath = imageSelectedPath;
            this.ImageUnselectedPath = imageUnselectedPath;
        }

        /// <summary>
        /// Reads must follow WriteToParcel's order exactly; reordering either side would shift
        /// every later value into the wrong property.
        /// </summary>
        private GenericTabClass(Parcel parcel)
        {
            Id = parcel.ReadInt();
            Name = parcel.ReadString();
            FunctionParameter = parcel.ReadString();
            ImageSelectedPath = parcel.ReadString();
            ImageUnselectedPath = parcel.ReadString();
        }

        public int DescribeContents()
        {
            // Zero means the parcel carries no special objects such as file descriptors.
            return 0;
        }

        public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteInt(Id);
            dest.WriteString(Name);
            dest.WriteString(FunctionParameter);
            dest.WriteString(ImageSelectedPath);
            dest.WriteString(ImageUnselectedPath);
        }

        private static readonly GenericParcelableCreator<GenericTabClass> _creator = new GenericParcelableCreator<GenericTabClass>((parcel) => { return new GenericTabClass(parcel); });

        /// <summary>
        /// Android looks for a static field named CREATOR when unparceling, and ExportField
        /// publishes this method's result under that name.
        /// </summary>
        [Java.Interop.ExportField("CREATOR")]
        public static GenericParcelableCreator<GenericTabClass> GetCreator()
        {
            return _creator;
        }
    }
}
