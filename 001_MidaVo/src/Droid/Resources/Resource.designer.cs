// Android resource ids of the app, kept by hand as Xamarin projects commit this file.
#pragma warning disable 1591

namespace MidaVo.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int brokenimage = 0x7f020000;
        }

        public partial class Id
        {
            public const int image1 = 0x7f070000;
            public const int lstMain = 0x7f070001;
            public const int OptionsContainer = 0x7f070002;
            public const int text2 = 0x7f070003;
            public const int text3 = 0x7f070004;
        }

        public partial class Layout
        {
            public const int ListItemField = 0x7f030000;
            public const int ListItemField2 = 0x7f030001;
            public const int MainView = 0x7f030002;
        }

        public partial class Style
        {
        }
    }
}
