// Android resource ids of the app, kept by hand as Xamarin projects commit this file.
#pragma warning disable 1591

namespace MidaVo.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int brokenimage = 0x7f020000;
            public const int edittext_flatblue = 0x7f020002;
            public const int multiline_edittext_background = 0x7f020001;
        }

        public partial class Id
        {
            public const int btn_refresh_devices = 0x7f070005;
            public const int btnClearPad = 0x7f07002b;
            public const int btnDelete = 0x7f07001a;
            public const int btnDelSignature = 0x7f070026;
            public const int btnDetail = 0x7f070016;
            public const int btnNew = 0x7f070018;
            public const int btnSave = 0x7f07000e;
            public const int btnSave1 = 0x7f07000d;
            public const int btnSearchPrinter = 0x7f07000b;
            public const int btnSynchronize = 0x7f070012;
            public const int btnTestPrinter = 0x7f07000c;
            public const int btnTo = 0x7f070021;
            public const int btnToday = 0x7f070014;
            public const int calendarTimeSquare = 0x7f070015;
            public const int image1 = 0x7f070000;
            public const int imageButton = 0x7f07002d;
            public const int lblAppointMessage = 0x7f070022;
            public const int lblAppVersion = 0x7f070011;
            public const int lblDelete = 0x7f07001b;
            public const int lblDetail = 0x7f070017;
            public const int lblNew = 0x7f070019;
            public const int lblStatus = 0x7f070013;
            public const int lblContactName = 0x7f070033;
            public const int lblObservations = 0x7f070035;
            public const int lblSubject = 0x7f07001d;
            public const int lblTaskDescription = 0x7f07002f;
            public const int lblTaskStartTime = 0x7f070031;
            public const int lblTo = 0x7f07001f;
            public const int lstMain = 0x7f070001;
            public const int lstMultiList = 0x7f07001c;
            public const int MainLayout = 0x7f07000f;
            public const int mainLayout = 0x7f070027;
            public const int new_devices = 0x7f070007;
            public const int operationLayout = 0x7f070010;
            public const int OptionsContainer = 0x7f070002;
            public const int paired_devices = 0x7f070006;
            public const int signature = 0x7f07002a;
            public const int signaturePad = 0x7f070025;
            public const int tableLayout1 = 0x7f070024;
            public const int text = 0x7f07002e;
            public const int text2 = 0x7f070003;
            public const int text3 = 0x7f070004;
            public const int title_new_devices = 0x7f070009;
            public const int title_paired_devices = 0x7f070008;
            public const int txtContactName = 0x7f070034;
            public const int txtMessage = 0x7f070023;
            public const int txtMessageSubject = 0x7f07001e;
            public const int txtObservations = 0x7f070036;
            public const int txtPrinterName = 0x7f07000a;
            public const int txtSignatureName = 0x7f070028;
            public const int txtSignatureObs = 0x7f070029;
            public const int txtTaskDescription = 0x7f070030;
            public const int txtTaskStartTime = 0x7f070032;
            public const int txtTo = 0x7f070020;
            public const int webView1 = 0x7f07002c;
        }

        public partial class Layout
        {
            public const int Calendar = 0x7f030007;
            public const int device_list = 0x7f030003;
            public const int device_name = 0x7f030004;
            public const int DocumentConfirm = 0x7f03000a;
            public const int ForumMsgView = 0x7f030009;
            public const int fullscreenbrowser = 0x7f03000c;
            public const int GetWebUpdatesLayout = 0x7f030006;
            public const int gridview_itemphotobutton = 0x7f03000d;
            public const int ListItemField = 0x7f030000;
            public const int ListItemField2 = 0x7f030001;
            public const int MainView = 0x7f030002;
            public const int MultiListView = 0x7f030008;
            public const int PrinterSettings = 0x7f030005;
            public const int signpad = 0x7f03000b;
            public const int TaskView = 0x7f03000e;
        }

        public partial class Style
        {
            public const int AppTheme = 0x7f0b0000;
            public const int AppTheme_Light = 0x7f0b000c;
            public const int AppThemeLight = 0x7f0b0001;
            public const int CustomTheme_ConGesPlus = 0x7f0b0009;
            public const int CustomTheme_WhiteNew = 0x7f0b0008;
            public const int FullScreenTheme_Black = 0x7f0b000d;
            public const int LightBlackTheme = 0x7f0b0003;
            public const int LightFlatBlueSkin = 0x7f0b0004;
            public const int LightflatBlueTheme = 0x7f0b0002;
            public const int MyStyleBlueTheme = 0x7f0b000a;
            public const int MyStyleWoodTheme = 0x7f0b000b;
            public const int SkyMobileBlueSkin = 0x7f0b0005;
            public const int Theme_BasicDark = 0x7f0b0007;
            public const int Theme_LightFlatBlue = 0x7f0b0006;
        }
    }
}
