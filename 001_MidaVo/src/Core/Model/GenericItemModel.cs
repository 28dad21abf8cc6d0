/*
 * Models one list or menu row with display texts, selection state and an icon number. Each time
 * ImageUrl is read, it builds the icon's image path from SharedModel's resource path and skin plus
 * the Android drawable resolution.
 */
using MidaVo.Droid.Helpers;
using System;

namespace MidaVo.Core.Model
{
    public class GenericItemModel
    {
        string MenuID;
        public GenericItemModel(string menuID)
        {
            MenuID = menuID;
            Selected = false;
        }
        public string ImageUrl => GetImageUrl();
        public string TextTop { get; set; }
        public string TextDown { get; set; }
        public string Icon { get; set; }
        public string Info { get; set; }
        public string ListName { get; set; }
        public int Order { get; set; }
        public bool Selected { get; set; }
        public string ID { get; set; }

        public string Index
        {
            get
            {
                // TextTop must not be null, since Length on null throws; "" gives "A" and "banana"
                // gives "B".
                if (TextTop.Length > 0)
                    return TextTop[0].ToString().ToUpper();
                return "A";
            }
        }

        public override string ToString()
        {
            return TextTop;
        }

        public string GetImageUrl()
        {
            try
            {
                string imageUrl = "";
                // Any other MenuID is overwritten with "LISTS" in the field itself, so after the
                // first call the ID passed in is gone.
                if (MenuID != "MAINMENU" && MenuID != "LISTVIEW")
                    MenuID = "LISTS";

                if (Icon == string.Empty)
                {
                    imageUrl = (SharedModel.appResourcesPath + "/SKIN/" + SharedModel.appSkin + "//" + AndroidHelpers.DrawableResolution.ToString() + "/arrow.png");
                }
                else
                {
                    // Icon "5" with MenuID LISTS ends in LISTS/LISTS_05.png; PadLeft only adds
                    // zeros, so "123" stays as is.
                    imageUrl = (SharedModel.appResourcesPath + "/SKIN/" + SharedModel.appSkin + "//" + AndroidHelpers.DrawableResolution.ToString() + "/" + MenuID + "/" + MenuID + "_" + Icon.PadLeft(2, '0') + ".png");
                }
                return imageUrl;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
