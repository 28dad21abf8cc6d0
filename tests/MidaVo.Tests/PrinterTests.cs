/*
 * Exercises the Bluetooth device picker, the printer settings screen and the conversion of print
 * tags into printer output, driving screens through App.Host commands such as start, click, item
 * and answer. Devices come from a devices.txt file in the bluetooth folder under App.Home, one
 * line per device written as state;name;address. Whatever is printed to a device is read back from
 * a .out file named after its address, with dashes in place of colons. DevicePickerCaller opens
 * the picker for a result and keeps that result in static fields, so the tests can read it after
 * the host has run the screens.
 */
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Droid.Screens.Communication;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>A screen that asks for a Bluetooth device, as the printer settings do.</summary>
    public class DevicePickerCaller : Activity
    {
        /// <summary>
        /// These are static so the result outlives the activity. Null means no result has arrived
        /// since the last OnCreate.
        /// </summary>
        public static Result? ResultCode;
        public static string Address;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ResultCode = null;
            StartActivityForResult(new Intent(this, typeof(BluetoothDeviceListView)), 1);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            // data can be null when an activity returns, so the null-conditional read leaves
            // Address null instead of throwing.
            Address = data?.GetStringExtra("device_address");
        }
    }

    /// <summary>The Bluetooth device picker, the printer settings and the test print.</summary>
    public class PrinterTests
    {
        static readonly string Bluetooth = Path.Combine(App.Home, "bluetooth");

        public PrinterTests()
        {
            Session.Load();
            Directory.CreateDirectory(Bluetooth);
            // Without this, captures from earlier tests would be read as this test's print output.
            foreach (var capture in Directory.GetFiles(Bluetooth, "*.out")) File.Delete(capture);
            // The two bonded devices fill the paired list at once. The found one appears only
            // after discovery is started with the refresh button.
            File.WriteAllLines(Path.Combine(Bluetooth, "devices.txt"), new[] { "bonded;Printer One;00:11:22:33:44:55", "bonded;Scanner;00:11:22:33:44:66", "found;Printer Two;AA:BB:CC:DD:EE:FF" });
        }

        static string[] Rows(string list)
        {
            var view = (ListView)App.Host.FindView(list);
            // Each row's text is the device name and the address joined by a newline, as the
            // asserts show.
            return Enumerable.Range(0, view.ChildCount).Select(i => ((TextView)view.GetChildAt(i)).Text).ToArray();
        }

        [Fact]
        public void PickerListsAndDiscoversDevicesAndReturnsTheChosenOne()
        {
            App.Host.Run("start:DevicePickerCaller");
            Assert.Equal(new[] { "Printer One\n00:11:22:33:44:55", "Scanner\n00:11:22:33:44:66" }, Rows("paired_devices"));
            App.Host.Run("click:btn_refresh_devices");
            Assert.Equal(Android.Views.ViewStates.Gone, App.Host.FindView("btn_refresh_devices").Visibility);
            Assert.Equal(new[] { "Printer Two\nAA:BB:CC:DD:EE:FF" }, Rows("new_devices"));

            // The returned device_address extra holds the whole row text, name and address
            // together, not the address alone.
            App.Host.Run("item:new_devices=0");
            Assert.Equal(Result.Ok, DevicePickerCaller.ResultCode);
            Assert.Equal("Printer Two\nAA:BB:CC:DD:EE:FF", DevicePickerCaller.Address);

            App.Host.Run("start:DevicePickerCaller");
            // Leaving the picker with back returns Canceled and puts the calling screen on top
            // again.
            App.Host.Run("back");
            Assert.Equal(Result.Canceled, DevicePickerCaller.ResultCode);
            Assert.IsType<DevicePickerCaller>(App.Host.CurrentActivity);
        }

        [Fact]
        public void ChosenPrinterIsConnectedShownAndKeptForTheNextStart()
        {
            App.Host.Run("start:PrinterSettingsView");
            App.Host.Run("click:btnSearchPrinter");
            App.Host.Run("item:paired_devices=0");
            Assert.Equal("Emparelhado com Printer One", ((AlertDialog)App.Host.Dialogs.Single()).Message);
            App.Host.Run("answer:OK");
            Assert.Equal("Impressora:\r\nPrinter One", ((TextView)App.Host.FindView("txtPrinterName")).Text);

            App.Host.Run("click:btnSave1");
            App.Host.Run("answer:Não");
            Assert.IsType<PrinterSettingsView>(App.Host.CurrentActivity);
            App.Host.Run("click:btnSave1");
            App.Host.Run("answer:Sim");
            Assert.False(App.Host.CurrentActivity is PrinterSettingsView);

            // Both fields are cleared before the app status is reloaded, which shows that the
            // chosen printer was saved and not only held in memory.
            SharedModel.CurrentPrinterName = SharedModel.CurrentMacAddressPrinter = "";
            GeneralHelpers.LoadAppStatus(false);
            Assert.Equal("Printer One", SharedModel.CurrentPrinterName);
            Assert.Equal("00:11:22:33:44:55", SharedModel.CurrentMacAddressPrinter);

            // Only a found device is left, so the paired list has no first row to pick and the
            // saved printer stays as it was.
            File.WriteAllLines(Path.Combine(Bluetooth, "devices.txt"), new[] { "found;Printer Two;AA:BB:CC:DD:EE:FF" });
            App.Host.Run("start:PrinterSettingsView");
            App.Host.Run("click:btnSearchPrinter");
            App.Host.Run("item:paired_devices=0");
            Assert.Equal("00:11:22:33:44:55", SharedModel.CurrentMacAddressPrinter);
            Assert.Equal("Impressora:\r\nPrinter One", ((TextView)App.Host.FindView("txtPrinterName")).Text);
            App.Host.Run("click:ImageButton[0]");
            Assert.False(App.Host.CurrentActivity is PrinterSettingsView);
        }

        [Fact]
        public void TestPageIsSentToTheCurrentPrinter()
        {
            // In the capture, #CHAR(33) in the stored text comes out as "!", and the barcode tag
            // is expanded through getBarcodeStr.
            Session.Parameter("PRINT_TEST_PRINTER_TEXT", "[#B#]Teste#CHAR(33)\r\n[#BARCODE#]123[#/BARCODE#]");
            SharedModel.CurrentMacAddressPrinter = "00:11:22:33:44:66";
            App.Host.Run("start:PrinterSettingsView");
            App.Host.Run("click:btnTestPrinter");

            string expected = "\u001bE\u0001\u001b-\u0000\u001dB\u0000Teste!\r\n" + GeneralHelpers.ReplaceCharsInString(new PrinterSettingsView().getBarcodeStr("123"), "#CHAR");
            // The bytes are read back as UTF-8 and compared whole, so any extra or missing command
            // byte fails the test.
            Assert.Equal(expected, Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(Bluetooth, "00-11-22-33-44-66.out"))));

            // This address is only in the found list and is not bonded, so the print is refused
            // with DeviceNotConnected.
            SharedModel.CurrentMacAddressPrinter = "AA:BB:CC:DD:EE:FF";
            App.Host.Run("click:btnTestPrinter");
            Assert.Equal("DeviceNotConnected", ((AlertDialog)App.Host.Dialogs.Single()).Message);
            App.Host.Run("answer:OK");

            // The connection drops while the page is written.
            string capture = Path.Combine(Bluetooth, "00-11-22-33-44-66.out");
            File.Delete(capture);
            // A directory in place of the capture file makes writing to this printer fail, and the
            // screen reports that as PrintError.
            Directory.CreateDirectory(capture);
            SharedModel.CurrentMacAddressPrinter = "00:11:22:33:44:66";
            App.Host.Run("click:btnTestPrinter");
            // The directory is removed right after the click, so later prints to this address can
            // create the file again.
            Directory.Delete(capture);
            Assert.Equal("PrintError", ((AlertDialog)App.Host.Dialogs.Single()).Message);
            App.Host.Run("answer:OK");
        }

        [Fact]
        public void PrintTagsExpandToPrinterCommands()
        {
            // The [#U#] tag expands to #CHAR(n) text, not to raw characters. ReplaceCharsInString
            // then turns each #CHAR(n) into character n, while a "(1)" with no prefix is kept as
            // it is.
            Assert.Equal("#CHAR(27)E#CHAR(0)#CHAR(27)-#CHAR(1)#CHAR(29)B#CHAR(0)x", GeneralHelpers.ReplacePrintCommands("[#U#]x"));
            Assert.Equal("\u001b@ \u0000(1)", GeneralHelpers.ReplaceCharsInString("#CHAR(27)@ #CHAR(0)(1)", "#CHAR"));

            var screen = new PrinterSettingsView();
            // Barcode and QR tags are replaced through out parameters. The QR result still carries
            // #CHAR codes, so it is converted before it is compared with print_qr_code.
            GeneralHelpers.ReplacePrintBarcodeCommands("a[#BARCODE#]5601[#/BARCODE#]b", out string barcode);
            Assert.Equal("a" + screen.getBarcodeStr("5601") + "b", barcode);
            GeneralHelpers.ReplacePrintQRCodeCommands("[#QRCODE#]https://x.example/doc?id=7[#/QRCODE#]", out string qr);
            Assert.Equal(screen.print_qr_code("https://x.example/doc?id=7"), GeneralHelpers.ReplaceCharsInString(qr, "#CHAR"));
            byte[] longQr = SharedModel.CurrentPrintEncoding.GetBytes(screen.qr_code(new string('A', 300)));
            // With a 300-character payload, eight command bytes starting at offset 33 are checked
            // against the expected sequence.
            Assert.Equal(new byte[] { 29, 40, 107, 47, 1, 48, 80, 48 }, longQr.Skip(33).Take(8));
            GeneralHelpers.ReplacePrintQRCodeCommands("no tags", out string plain);
            // Text without tags passes through unchanged.
            Assert.Equal("no tags", plain);
        }
    }
}
