/*
 * Lets the user choose a Bluetooth printer, print a test page on it and save the choice. OnCreate
 * applies the skin, inflates the layout and calls UI to add a navigation bar. The search button
 * opens BluetoothDeviceListView, and OnActivityResult connects through BluetoothService and stores
 * the printer's name and MAC address in the shared SharedModel state. PrintText builds the test
 * bytes and writes them over its own socket to the bonded device whose address matches the stored
 * one, while MyPrinterHandler reacts to BluetoothService messages. The qr_code, qr_code_old,
 * print_qr_code and getBarcodeStr helpers build printer command strings from their argument.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Bluetooth;
using Android.Views;
using Java.Util;
using Java.IO;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;
using Android.Content.Res;
using Android.Runtime;
using MidaVo.Core.Model;
using MidaVo.Core.Helpers;
using System.Linq;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;
using System.Data;
using MidaVo.Droid.Helpers;
using Java.Lang;
using IntentFlags = Android.Content.ActivityFlags;
using static Android.Graphics.Paint;
using static MidaVo.Core.Helpers.GeneralHelpers;
using static Android.Content.Res.Resources;

namespace MidaVo.Droid.Screens.Communication
{
    /// <summary>
    /// Screen for choosing, testing and saving the Bluetooth printer; the selected printer lives in
    /// SharedModel, not in this activity, so other screens see the change at once.
    /// </summary>
    [Activity(Label = "MidaVo.PrinterSettings")]
    public class PrinterSettingsView : Android.App.Activity
    {
        #region Properties

        public static string BackPageID = string.Empty;
        public static Type BackPageType;

        public Handler acthandler = new Handler();

        private ImageView btnSave;
        
        private TextView txtPrinterName;

        private ImageView btnSearchPrinter;

        private Button btnTestPrinter, btnSave1;

        private ImageButton btnNavBack;
        private ImageButton btnNavNext;
        private TextView txtTitle;
        private LinearLayout MainLayout;

        #endregion Properties

        #region Private Miembers
        // Intent request codes
        private const int REQUEST_CONNECT_DEVICE = 1;
        /// <summary>
        /// Handled in OnActivityResult; if it is not Ok, an error is shown and the screen closes.
        /// </summary>
        private const int REQUEST_ENABLE_BT = 2;

        // Message types sent from the BluetoothChatService Handler
        public const int MESSAGE_STATE_CHANGE = 1;
        /// <summary>
        /// Message codes matched by MyPrinterHandler.HandleMessage against msg.What; they must
        /// agree with the values BluetoothService sends.
        /// </summary>
        public const int MESSAGE_READ = 2;
        public const int MESSAGE_WRITE = 3;
        public const int MESSAGE_DEVICE_NAME = 4;
        public const int MESSAGE_TOAST = 5;

        // Key names received from the BluetoothChatService Handler
        public const string DEVICE_NAME = "device_name";
        /// <summary>
        /// DEVICE_NAME is the Bundle key MyPrinterHandler reads to get the paired device's name.
        /// </summary>
        public const string TOAST = "toast";

        // Unique UUID for this application
        static UUID MY_UUID = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");
        // Local Bluetooth adapter
        BluetoothAdapter bluetoothAdapter;
        // Member object for the chat services
        BluetoothService chatService;


        #endregion Private Miembers

        #region Base Methods

        /// <summary>
        /// Builds the screen and wires its buttons. The order matters: the theme must be set before
        /// SetContentView inflates the views, and UI must run before the Click handlers, because
        /// btnNavBack and btnNavNext are only created inside UI.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Any skin other than the two listed keeps the theme declared for the activity.
            if (SharedModel.skinEnum == SharedModel.SkinEnum.lightflatblue)
            {
                SetTheme(Resource.Style.LightflatBlueTheme);
            }
            else if (SharedModel.skinEnum == SharedModel.SkinEnum.lightblack)
            {
                SetTheme(Resource.Style.LightBlackTheme);
            }

            RequestedOrientation = AndroidHelpers.GetScreenOrentation(this);

            SetContentView(Resource.Layout.PrinterSettings);

            this.txtPrinterName = FindViewById<TextView>(Resource.Id.txtPrinterName);

            this.btnSearchPrinter = FindViewById<ImageView>(Resource.Id.btnSearchPrinter);
            this.btnTestPrinter = FindViewById<Button>(Resource.Id.btnTestPrinter);
            this.btnSave1 = FindViewById<Button>(Resource.Id.btnSave1);
            this.btnSave = FindViewById<ImageView>(Resource.Id.btnSave);
            MainLayout = FindViewById<LinearLayout>(Resource.Id.MainLayout);

            // The save button colours invert the skin: the skin's foreground colour becomes the
            // button background and its background colour becomes the text.
            btnTestPrinter.Text = GeneralHelpers.translate("Imprimir Página de Testes");
            btnTestPrinter.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.ForeColor));
            btnTestPrinter.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.BackColor));
            btnSave1.SetBackgroundColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.ForeColor));
            btnSave1.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.BackColor));

            AndroidHelpers.SetImageBackgroud(ref this.btnSave, SharedModel.appSkinImagesPath + "/BUTTONS/btnSave.png");
            AndroidHelpers.SetImageBackgroud(ref this.btnSearchPrinter, SharedModel.appSkinImagesPath + "/BUTTONS/btnTxtSearch.png");
            UI();
            // The device list is opened for a result; the chosen device comes back in
            // OnActivityResult under REQUEST_CONNECT_DEVICE.
            this.btnSearchPrinter.Click += delegate (object sender, EventArgs e)
            {
                // Launch the device list to look for devices
                Intent serverIntent = new Intent(this, typeof(BluetoothDeviceListView));
                StartActivityForResult(serverIntent, REQUEST_CONNECT_DEVICE);
            };

            this.btnTestPrinter.Click += delegate
            {
                PrintText();
            };

            this.btnSave.Click += delegate
            {
                SavePrinterSettings();
            };
            // Save, the second save button and the Next arrow all share one path,
            // SavePrinterSettings, which asks for confirmation first.
            btnSave1.Click += delegate
            {
                SavePrinterSettings();
            };
            btnNavNext.Click += delegate
            {
                SavePrinterSettings();
            };
            btnNavBack.Click += delegate
            {
                CloseForm();
            };
            // Get local Bluetooth adapter
            bluetoothAdapter = BluetoothAdapter.DefaultAdapter;

            // If the adapter is null, then Bluetooth is not supported
            if (bluetoothAdapter == null)
            {
                // Finish does not end OnCreate here, so LoadPrinterSettings below still runs after
                // the error is shown.
                ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("O Bluetooth não está disponível!"), "");
                CloseForm();
            }

            LoadPrinterSettings();
        }
        private void CloseForm()
        {
            Finish();
        }
        /// <summary>
        /// Adds a navigation bar 92*Zoom pixels high across the full width (title, Back, Next) on
        /// top of the content view, then moves MainLayout down below it. With Zoom 1.5 the bar is
        /// 138 px high, the title cell is screen width minus 306 px, and MainLayout starts at Y 138
        /// with height equal to the screen height minus 138.
        /// </summary>
        private void UI()
        {
            Android.Util.DisplayMetrics displaymetrics = Resources.DisplayMetrics;

            TableLayout tableLayout = new TableLayout(this);
            ViewGroup.LayoutParams tableParams = new ViewGroup.LayoutParams(displaymetrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));
            tableLayout.SetBackgroundColor(Color.Transparent);
            tableLayout.SetPadding(0, 0, 0, 0);

            // The bar's background is loaded from the skin folder on every call; the bitmap and
            // drawable wrappers are disposed once they have been assigned to the view.
            using (var bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/NavigationBar.png"))
            {
                Drawable drawable = new BitmapDrawable(bitmap);
                tableLayout.SetBackgroundDrawable(drawable);
                drawable.Dispose();
                bitmap.Dispose();
            }

            TableRow tableRow = new TableRow(this);
            tableRow.SetBackgroundColor(Color.Transparent);
            tableRow.LayoutParameters = new TableRow.LayoutParams(displaymetrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));

            // properties1 replaces the row parameters set just above; both carry the same size.
            TableRow.LayoutParams properties1 = new TableRow.LayoutParams(displaymetrics.WidthPixels, (int)(92 * AndroidHelpers.Zoom));

            tableRow.LayoutParameters = properties1;
            tableRow.SetPadding(0, 0, 0, 0);

            btnNavBack = new ImageButton(this);
            btnNavBack.SetBackgroundColor(Color.Transparent);
            using (var bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavBack.png"))
            {
                Drawable drawable = new BitmapDrawable(bitmap);
                btnNavBack.SetBackgroundDrawable(drawable);
                drawable.Dispose();
                bitmap.Dispose();
            }

            btnNavNext = new ImageButton(this);
            btnNavNext.SetBackgroundColor(Color.Transparent);
            using (var bitmap = BitmapFactory.DecodeFile(SharedModel.appSkinImagesPath + "/btnNavNext.png"))
            {
                Drawable drawable = new BitmapDrawable(bitmap);
                btnNavNext.SetBackgroundDrawable(drawable);
                drawable.Dispose();
                bitmap.Dispose();
            }

            txtTitle = new TextView(this);
            // X and Y are set as offsets inside the table cell, scaled by Zoom like every other
            // size here.
            txtTitle.SetX(4 * AndroidHelpers.Zoom);
            txtTitle.SetY(40 * AndroidHelpers.Zoom);
            txtTitle.Text = GeneralHelpers.translate("configuração impressora");
            txtTitle.SetTextSize(ComplexUnitType.Px, 24 * AndroidHelpers.Zoom);
            txtTitle.SetTextColor(AndroidHelpers.ConvertStringToColor(SharedModel.skin.NavLblForeColor));
            txtTitle.SetBackgroundColor(Color.Transparent);
            txtTitle.SetSingleLine(true);

            btnNavBack.SetX(8 * AndroidHelpers.Zoom);
            btnNavBack.SetY(0);

            btnNavNext.SetX(4 * AndroidHelpers.Zoom);
            btnNavNext.SetY(0);

            // The title cell takes whatever width is left after reserving 204*Zoom pixels, and the
            // Back and Next cells are 108*Zoom and 92*Zoom wide.
            tableRow.AddView(txtTitle, new TableRow.LayoutParams(displaymetrics.WidthPixels - (int)(204 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            tableRow.AddView(btnNavBack, new TableRow.LayoutParams((int)(108 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));
            tableRow.AddView(btnNavNext, new TableRow.LayoutParams((int)(92 * AndroidHelpers.Zoom), (int)(92 * AndroidHelpers.Zoom)));

            tableLayout.AddView(tableRow);
            // AddContentView puts the bar over the inflated layout instead of replacing it, which
            // is why MainLayout is moved down and shortened by the bar height below.
            AddContentView(tableLayout, tableParams);


            MainLayout.SetX(0);
            MainLayout.SetY(tableLayout.LayoutParameters.Height);
            MainLayout.LayoutParameters = new TableLayout.LayoutParams(displaymetrics.WidthPixels,
                                                                       displaymetrics.HeightPixels - tableLayout.LayoutParameters.Height);
            tableLayout.Dispose();
            tableRow.Dispose();
        }

        /// <summary>
        /// Only when the user confirms the synchronous question are the settings saved and the
        /// screen closed; answering no leaves the screen open with nothing saved.
        /// </summary>
        private void SavePrinterSettings()
        {
            if (ErrorHandler.HandleQuestionMessageSync(this, GeneralHelpers.translate("Deseja gravar as configurações da impressora?"), ""))
            {
                SaveSettings();
                CloseForm();
            }
        }

        /// <summary>
        /// The label holds the translated heading and the stored printer name on two lines;
        /// OnActivityResult writes the same format after a new selection.
        /// </summary>
        private void LoadPrinterSettings()
        {
            txtPrinterName.Text = GeneralHelpers.translate("Impressora:") + "\r\n" + SharedModel.CurrentPrinterName;
        }

        /// <summary>
        /// The BluetoothService is created once and kept when the activity stops and starts again,
        /// so a single handler instance receives its messages.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // Setup the chat session
            if (chatService == null)
            {
                chatService = new BluetoothService(this, new MyPrinterHandler(this));
            }
        }

        /// <summary>
        /// Runs when an activity started for a result returns. A device selection connects to the
        /// device and updates the stored printer, and an enable-Bluetooth request that is refused
        /// closes the screen.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                case REQUEST_CONNECT_DEVICE:

                    // When DeviceListActivity returns with a device to connect
                    if (resultCode == Result.Ok)
                    {
                        // The returned string carries the name followed by one separator character
                        // and the 17-character MAC address at its end. For a 27-character value,
                        // the address is characters 10 to 26 and the name is characters 0 to 8.
                        string device = data.Extras.GetString("device_address");
                        string address = device.Substring(device.Length - 17);

                        // Any failure, such as an address the adapter rejects or a failed Connect,
                        // is swallowed, and the stored printer and label stay unchanged.
                        try
                        {
                            // Get the BLuetoothDevice object
                            BluetoothDevice dev = bluetoothAdapter.GetRemoteDevice(address);
                            // Attempt to connect to the device
                            chatService.Connect(dev);

                            // The name and address are stored only after Connect has been called
                            // without throwing.
                            SharedModel.CurrentPrinterName = device.Substring(0, device.Length - 18);
                            SharedModel.CurrentMacAddressPrinter = address;

                            txtPrinterName.Text = GeneralHelpers.translate("Impressora:") + "\r\n" + SharedModel.CurrentPrinterName;
                        }
                        catch { }
                    }
                    break;
                case REQUEST_ENABLE_BT:

                    // When the request to enable Bluetooth returns
                    if (resultCode != Result.Ok)
                    {
                        ErrorHandler.HandleErrorMessage(this, GeneralHelpers.translate("O Bluetooth não esta ativo!"), "");
                        CloseForm();
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds a QR code command string for data. It adds a sequence of blocks, each starting
        /// with the three-byte qrcode prefix and followed by that block's parameter bytes: size,
        /// support, mode (plus Module_Size), error level (plus errlevel), the stored data, and
        /// finally print. The byte list is then turned into a string with the current print
        /// encoding.
        /// </summary>
        public string qr_code(string data)
        {
            byte _GS = 29;      //1D GS
            byte _k = 107;  //6B k
            byte nH = 40;    //28 ( m Specifies the number of bytes in a barcode format ( modes: function A, B, C) 
            byte[] qrsize = { 3, 0, 48, 65 };// Module Size m A, B, C nl(pL) nH(pH) fn 041 n 
            byte[] qrsupport = { 3, 0, 48, 66, };
            byte[] qrmode = { 3, 0, 48, 67 };
            byte[] qrerrlevel = { 4, 0, 48, 69, 48 };
            byte[] qrsavedata = { 0, 48, 80, 48 };//Save Symbol Data in Symbol Storage Area m A, B, C nl(pL) nH(pH) fn 080
            byte[] qrprint = { 3, 0, 48, 81, 48 }; // Print Symbol Data in Symbol Storage Area m A, B, C nl(pL) nH(pH) fn 081
            int Module_Size = 4;
            int errlevel = 48;//Correction level 48:7% data;49:15% data;50:25% data;51:30% data
            var blist = new List<byte> { };
            // nL is a one-byte array left at zero, appended as the last parameter byte of the
            // first two blocks.
            byte[] nL = new byte[1];
            byte[] qrcode = new byte[3];

            qrcode = new byte[] { _GS, nH, _k };
            blist.AddRange(qrcode);
            blist.AddRange(qrsize);
            blist.AddRange(nL);

            qrcode = new byte[] { _GS, nH, _k };
            blist.AddRange(qrcode);
            blist.AddRange(qrsupport);
            blist.AddRange(nL);
            qrcode = new byte[] { _GS, nH, _k };
            blist.AddRange(qrcode);
            blist.AddRange(qrmode);
            blist.Add(Convert.ToByte(Module_Size));
            qrcode = new byte[] { _GS, nH, _k };
            blist.AddRange(qrcode);
            blist.AddRange(qrerrlevel);
            blist.Add(Convert.ToByte(errlevel));


            // The stored length counts the three parameter bytes that follow it plus the data. For
            // "ABC" this is 6. It is sent as a low byte here and a high byte first in qrsavedata.
            int intLenght = data.Length + 3;

            qrcode = new byte[] { _GS, nH, _k };
            blist.AddRange(qrcode);
            // A 300-character text gives 303, which is sent as low byte 47 here and high byte 1 in
            // qrsavedata. qrsavedata is local, so overwriting its first byte does not affect later
            // calls.
            byte[] arr = new byte[] { (byte)(intLenght % 256) };
            qrsavedata[0] = (byte)(intLenght / 256);

            blist.AddRange(arr);

            blist.AddRange(qrsavedata);
            // Each character is cast straight to a byte, keeping only its low 8 bits, so this part
            // does not go through CurrentPrintEncoding.
            blist.AddRange(data.ToCharArray().Select(x => (byte)x));
            qrcode = new byte[] { _GS, nH, _k };
            blist.AddRange(qrcode);

            blist.AddRange(qrprint);

            return SharedModel.CurrentPrintEncoding.GetString(blist.ToArray());
        }

        /// <summary>
        /// Builds the same kind of QR command as a string by joining encoded command bytes with the
        /// raw text. The text is inserted as characters, unencoded, between the store and print
        /// commands.
        /// </summary>
        public string qr_code_old(string qrcode_data)
        {
            string printdata = "";
            int intLenght = qrcode_data.Length + 3;
            // Convert.ToByte checks its range, so a text whose length plus 3 reaches 65536 makes
            // the high byte throw OverflowException instead of wrapping.
            byte LenL = (System.Convert.ToByte(intLenght % 256));
            byte LenH = (System.Convert.ToByte(intLenght / 256));

            printdata += SharedModel.CurrentPrintEncoding.GetString(new byte[] { 0x1D, 0x28, 0x6B, 0x04, 0x00, 0x31, 0x41, 0x32, 0x00 });    // Model 2
            printdata += SharedModel.CurrentPrintEncoding.GetString(new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x43, 0x08 });    // Size
            printdata += SharedModel.CurrentPrintEncoding.GetString(new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x45, 0x30 });    // Correct Level
            printdata += SharedModel.CurrentPrintEncoding.GetString(new byte[] { 0x1D, 0x28, 0x6B, LenL, LenH, 0x31, 0x50, 0x30 });
            printdata += qrcode_data;
            // print the barcode
            printdata += SharedModel.CurrentPrintEncoding.GetString(new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x51, 0x30 });

            return printdata;

        }

        /// <summary>
        /// Builds a QR command string from five fixed command arrays with the data between the
        /// fourth and fifth. Unlike qr_code, the data is encoded with CurrentPrintEncoding, and the
        /// lengths use plain byte casts that wrap instead of throwing.
        /// </summary>
        public string print_qr_code(string qrdata)
        {
            // The length counts characters, so it equals the encoded byte count only when
            // CurrentPrintEncoding gives one byte per character.
            int intLenght = qrdata.Length + 3;
            byte LenL = (byte)(intLenght % 256);
            byte LenH = (byte)(intLenght / 256);




            // The variable names here do not follow what each array's comment says it holds; the
            // order in which they are appended below is what sets the output.
            byte[] qrsize = new byte[] { 0x1D, 0x28, 0x6B, 0x04, 0x00, 0x31, 0x41, 0x32, 0x00 };    // Model 2
            byte[] qrsupport = new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x43, 0x03 };    // Size
            byte[] qrmode = new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x45, 0x31 };    // Correct Level
            byte[] qrerrlevel = new byte[] { 0x1D, 0x28, 0x6B, LenL, LenH, 0x31, 0x50, 0x30 };
            // print the barcode
            byte[] qrsavedata = new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x51, 0x30 };

            var blist = new List<byte> { };

            blist.AddRange(qrsize);
            blist.AddRange(qrsupport);
            blist.AddRange(qrmode);
            blist.AddRange(qrerrlevel);
            blist.AddRange(SharedModel.CurrentPrintEncoding.GetBytes(qrdata));
            blist.AddRange(qrsavedata);

            return SharedModel.CurrentPrintEncoding.GetString(blist.ToArray());
        }
        /// <summary>
        /// Returns a barcode command as text made of #CHAR(n) placeholders, which later steps such
        /// as GeneralHelpers.ReplaceCharsInString can turn into bytes. The length of msg is written
        /// as its own placeholder before the text; for example "12345" gives
        /// "#CHAR(5)12345#CHAR(0)".
        /// </summary>
        public string getBarcodeStr(string msg)
        {
            string str_cm = "";
            str_cm += "#CHAR(29)h#CHAR(80)";
            str_cm += "#CHAR(29)w#CHAR(1)";
            str_cm += "#CHAR(29)f#CHAR(0)";
            str_cm += "#CHAR(29)H#CHAR(2)";
            str_cm += "#CHAR(29)k#CHAR(69)#CHAR(" + msg.Length + ")" + msg + "#CHAR(0)#CHAR(13)#CHAR(10)";
            str_cm += "#CHAR(29)d#CHAR(3)#CHAR(13)#CHAR(10)";
            str_cm += "#CHAR(29)@";
            return str_cm;
        }

        /// <summary>
        /// Prints a test page directly, without BluetoothService. It builds the bytes from the
        /// PRINT_TEST_PRINTER_TEXT parameter or a built-in page, finds the bonded device whose
        /// address matches SharedModel.CurrentMacAddressPrinter, opens a socket to it and writes
        /// the bytes. Each failure is reported through ErrorHandler.
        /// </summary>
        private async void PrintText()
        {
            try
            {
                string strPrint = SharedModel.GetAppParameter("PRINT_TEST_PRINTER_TEXT").StringValue;
                // Only an empty parameter value falls back to the built-in page below.
                if (strPrint == "")
                {

                    // The bracketed prefixes at the start of each line are markers for the
                    // GeneralHelpers replacement calls below and are not printed as they stand.
                    strPrint =
                        "[#B#]****************************************\r\n" +
                        "[#B#]*           PAGINA DE TESTE            *\r\n" +
                        "[#B#]****************************************\r\n" +
                        "[#R#]****************************************\r\n" +
                        "[#U#]1234567890123456789012345678901234567890\r\n" +
                        "[#I#]1234567890123456789012345678901234567890\r\n" +
                        "[#B#]1234567890123456789012345678901234567890\r\n" +
                        "[#R#]1234567890123456789012345678901234567890\r\n" +
                        "\r\n" +
                        "[#I#]          www.printtest.example\r\n" +
                        "\r\n" +
                        "\r\n";
                }


                // The bytes are decoded again with the same encoding, so str is the text as
                // CurrentPrintEncoding can represent it.
                byte[] printHead = SharedModel.CurrentPrintEncoding.GetBytes(strPrint);
                var blist = new List<byte> { };
                blist.AddRange(printHead);
                var str = SharedModel.CurrentPrintEncoding.GetString(blist.ToArray());
                string strPrintValues;

                // The steps run in order: barcode markers, then QR markers, then the general print
                // commands, then #CHAR placeholders, and the result is encoded to bytes last.
                GeneralHelpers.ReplacePrintBarcodeCommands(str, out strPrintValues);
                GeneralHelpers.ReplacePrintQRCodeCommands(strPrintValues, out strPrintValues);

                byte[] valuesPrint = SharedModel.CurrentPrintEncoding.GetBytes(GeneralHelpers.ReplaceCharsInString( GeneralHelpers.ReplacePrintCommands(strPrintValues),"#CHAR")); 

                // find blurtooth
                BluetoothAdapter mBluetoothAdapter = BluetoothAdapter.DefaultAdapter;
                if (mBluetoothAdapter == null)
                {
                    // Device does not support Bluetooth
                    ErrorHandler.HandleErrorMessage(this, AndroidHelpers.PrintErrorEnum.DeviceNotFound.ToString(), "");
                    return;
                }

                // Enable is asked for without waiting for it to take effect, so the bonded-device
                // lookup below may still run while the adapter is off.
                if (!mBluetoothAdapter.IsEnabled)
                    mBluetoothAdapter.Enable();

                IList<BluetoothDevice> devices = new List<BluetoothDevice>();
                devices = mBluetoothAdapter.BondedDevices.ToList();

                // With no bonded devices, discovery is started and the print stops here; the
                // printer must be paired before a later attempt.
                if (devices.Count() == 0)
                {
                    //---------Serach for printer here --------
                    mBluetoothAdapter.StartDiscovery();

                    ErrorHandler.HandleErrorMessage(this, AndroidHelpers.PrintErrorEnum.DeviceNotConnected.ToString(), "");
                    return;
                }

                try
                {
                    // Only a bonded device with exactly the stored MAC address is used; if none
                    // matches, DeviceNotConnected is shown.
                    BluetoothDevice device = devices.Where(w => w.Address.Equals(SharedModel.CurrentMacAddressPrinter)).Take(1).SingleOrDefault();
                    if (device == null)
                    {
                        ErrorHandler.HandleErrorMessage(this, AndroidHelpers.PrintErrorEnum.DeviceNotConnected.ToString(), "");
                        return;
                    }

                    // createRfcommSocket is looked up and called through JNI with 1 as its int
                    // argument. The local reference it returns is handed over to the
                    // BluetoothSocket wrapper.
                    IntPtr classRef = JNIEnv.GetMethodID(device.Class.Handle, "createRfcommSocket", "(I)Landroid/bluetooth/BluetoothSocket;");
                    IntPtr mIntPointer = JNIEnv.CallObjectMethod(device.Handle, classRef, new JValue(1));
                    BluetoothSocket socket = Java.Lang.Object.GetObject<BluetoothSocket>(mIntPointer, JniHandleOwnership.TransferLocalRef);

                    socket.Connect();
                    System.IO.Stream mmOutStream = socket.OutputStream;
                    
                    // 500 ms pauses come before the write and after it, then the stream is flushed
                    // and the stream, socket, device and adapter wrappers are closed or disposed.
                    mmOutStream.Flush();
                    Java.Lang.Thread.Sleep(500);
                    await mmOutStream.WriteAsync(valuesPrint, 0, valuesPrint.Length);
                    Java.Lang.Thread.Sleep(500);
                    await mmOutStream.FlushAsync();
                    mmOutStream.Close();
                    mmOutStream.Dispose();
                    socket.Close();
                    socket.Dispose();
                    device.Dispose();

                    mBluetoothAdapter.Dispose();
                    Java.Lang.Thread.Sleep(500);
                }
                catch(System.Exception ex)
                {
                    ErrorHandler.HandleErrorMessage(this, AndroidHelpers.PrintErrorEnum.PrintError.ToString(), "");

                }
                
            }
            catch (Java.Lang.Exception ex)
            {
                ErrorHandler.HandleErrorMessage(this, ex.Message, "");

            }

        }

        #endregion Base Methods

        #region HandlerUti

        /// <summary>
        /// Receives BluetoothService messages for the screen that created it. The screen reference
        /// is used to set the title and to reach its chatService.
        /// </summary>
        class MyPrinterHandler : Handler
        {
            PrinterSettingsView bluetoothChat;

            public MyPrinterHandler(PrinterSettingsView chat)
            {
                this.bluetoothChat = chat;
            }

            public override void HandleMessage(Message msg)
            {
                switch (msg.What)
                {
                    // For state changes, Arg1 carries the new state; connecting and connected
                    // change the activity title, and other states leave it as it is.
                    case MESSAGE_STATE_CHANGE:
                        switch (msg.Arg1)
                        {
                            case BluetoothService.STATE_CONNECTING:
                                bluetoothChat.Title = "Connecting..";
                                break;
                            case BluetoothService.STATE_CONNECTED:
                                bluetoothChat.Title = SharedModel.CurrentPrinterName;
                                break;
                        }
                        break;

                    // MESSAGE_WRITE and MESSAGE_READ carry byte arrays in Obj; for reads, Arg1 is
                    // the number of valid bytes.
                    case MESSAGE_WRITE:

                        byte[] writeBuf = (byte[])msg.Obj;
                        // construct a string from the buffer
                        var writeMessage = new Java.Lang.String(writeBuf);

                        break;
                    case MESSAGE_READ:

                        byte[] readBuf = (byte[])msg.Obj;
                        // construct a string from the valid bytes in the buffer
                        var readMessage = new Java.Lang.String(readBuf, 0, msg.Arg1);


                        break;
                    // Once the device name arrives, the pairing is treated as done: the name is
                    // stored, the chat service is stopped so it does not hold the connection, and
                    // the user is told which device was paired.
                    case MESSAGE_DEVICE_NAME:

                        // save the connected device's name
                        SharedModel.CurrentPrinterName = msg.Data.GetString(PrinterSettingsView.DEVICE_NAME);
                        bluetoothChat.chatService.Stop();
                        ErrorHandler.HandleErrorMessage(bluetoothChat, GeneralHelpers.translate("Emparelhado com ") + SharedModel.CurrentPrinterName, "");
                        break;
                }
            }
        }

        #endregion HandlerUti
    }
}
