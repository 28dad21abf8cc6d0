/*
 * Opens an RFCOMM socket to a chosen device on a worker thread and reports each step to the
 * screen's Handler. Connect first stops any earlier connection and reports CONNECTING. The worker
 * then reports CONNECTED followed by the device name, or NONE followed by a toast text when
 * connecting fails. The socket and state fields are written both by the caller's thread and by
 * that worker.
 */
using System.Threading;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Java.Util;

namespace MidaVo.Droid.Screens.Communication
{
    /// <summary>
    /// Connects to a Bluetooth device over the serial port profile and reports to the screen's
    /// Handler: MESSAGE_STATE_CHANGE with the STATE_* in Arg1, MESSAGE_DEVICE_NAME once connected,
    /// MESSAGE_TOAST when the connection fails.
    /// </summary>
    public class BluetoothService
    {
        public const int STATE_NONE = 0;
        public const int STATE_LISTEN = 1;
        public const int STATE_CONNECTING = 2;
        public const int STATE_CONNECTED = 3;

        /// <summary>
        /// The device must advertise this service record for CreateRfcommSocketToServiceRecord to
        /// reach it.
        /// </summary>
        static readonly UUID SerialPortUuid = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");

        readonly Handler handler;
        BluetoothSocket socket;
        int state = STATE_NONE;

        public BluetoothService(Context context, Handler handler)
        {
            this.handler = handler;
        }

        public int State => state;

        void SetState(int newState)
        {
            state = newState;
            // Arg1 carries the new state and Arg2 is unused (-1), so the screen hears of every
            // change, including the one from Stop.
            handler.ObtainMessage(PrinterSettingsView.MESSAGE_STATE_CHANGE, newState, -1).SendToTarget();
        }

        public void Connect(BluetoothDevice device)
        {
            // An earlier socket is closed, and NONE is reported if the service was not idle,
            // before CONNECTING is sent.
            Stop();
            SetState(STATE_CONNECTING);
            new Thread(() =>
            {
                try
                {
                    // Any device discovery that is running is cancelled before connecting.
                    BluetoothAdapter.DefaultAdapter.CancelDiscovery();
                    socket = device.CreateRfcommSocketToServiceRecord(SerialPortUuid);
                    // This call blocks the worker thread until the link is up or an IOException is
                    // thrown.
                    socket.Connect();
                    SetState(STATE_CONNECTED);
                    Message msg = handler.ObtainMessage(PrinterSettingsView.MESSAGE_DEVICE_NAME);
                    msg.Data.PutString(PrinterSettingsView.DEVICE_NAME, device.Name);
                    handler.SendMessage(msg);
                }
                catch (Java.IO.IOException)
                {
                    socket = null;
                    // The state returns to NONE first, and then the failure text is sent as a
                    // toast message.
                    SetState(STATE_NONE);
                    Message msg = handler.ObtainMessage(PrinterSettingsView.MESSAGE_TOAST);
                    msg.Data.PutString(PrinterSettingsView.TOAST, "Unable to connect device");
                    handler.SendMessage(msg);
                }
            }).Start();
        }

        public void Stop()
        {
            socket?.Close();
            socket = null;
            // NONE is sent only when the state actually changes, so stopping an idle service sends
            // nothing.
            if (state != STATE_NONE) SetState(STATE_NONE);
        }
    }
}
