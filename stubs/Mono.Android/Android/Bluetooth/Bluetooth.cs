// Stand-in for Android (Xamarin's Mono.Android): Bluetooth. The devices come from a plain
// settings file, $HOME/bluetooth/devices.txt, one per line: "bonded;<name>;<address>" for a
// paired device, "found;<name>;<address>" for one that discovery finds. What an RFCOMM socket
// writes is appended to $HOME/bluetooth/<address with '-' for ':'>.out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Bluetooth
{
    public enum Bond { None = 10, Bonding = 11, Bonded = 12 }

    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionDiscoveryStarted = "android.bluetooth.adapter.action.DISCOVERY_STARTED";
        public const string ActionDiscoveryFinished = "android.bluetooth.adapter.action.DISCOVERY_FINISHED";

        static readonly BluetoothAdapter adapter = new BluetoothAdapter();

        BluetoothAdapter() { }

        internal static string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "bluetooth");

        public static BluetoothAdapter DefaultAdapter => adapter;

        public bool IsEnabled { get; private set; } = true;
        public bool IsDiscovering { get; private set; }

        /// <summary>
        /// Enable takes effect at once and returns true, and IsEnabled starts out true; on Android,
        /// enabling is asynchronous and isEnabled turns true only once the adapter has started.
        /// </summary>
        public bool Enable() { IsEnabled = true; return true; }

        public ICollection<BluetoothDevice> BondedDevices => Devices().Where(d => d.BondState == Bond.Bonded).ToList();

        /// <summary>The devices of the settings file, paired or not.</summary>
        static IEnumerable<BluetoothDevice> Devices()
        {
            string file = Path.Combine(Folder, "devices.txt");
            if (!File.Exists(file)) yield break;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(';');
                if (parts.Length == 3) yield return new BluetoothDevice(parts[1], parts[2], parts[0] == "bonded" ? Bond.Bonded : Bond.None);
            }
        }

        public BluetoothDevice GetRemoteDevice(string address)
        {
            if (address == null || !System.Text.RegularExpressions.Regex.IsMatch(address, "^[0-9A-F]{2}(:[0-9A-F]{2}){5}$")) throw new Java.Lang.IllegalArgumentException(address + " is not a valid Bluetooth address");
            return Devices().FirstOrDefault(d => d.Address == address) ?? new BluetoothDevice(null, address, Bond.None);
        }

        /// <summary>Broadcasts each device the file lists as not paired, then the end of discovery.</summary>
        public bool StartDiscovery()
        {
            IsDiscovering = true;
            foreach (var device in Devices().Where(d => d.BondState != Bond.Bonded).ToList())
            {
                var found = new Intent(BluetoothDevice.ActionFound);
                found.PutExtra(BluetoothDevice.ExtraDevice, device);
                ActivityThread.Broadcast(found);
            }
            ActivityThread.Post(() =>
            {
                if (!IsDiscovering) return;
                IsDiscovering = false;
                ActivityThread.Broadcast(new Intent(ActionDiscoveryFinished));
            });
            return true;
        }

        /// <summary>
        /// This only clears IsDiscovering, so the queued end-of-discovery callback returns early
        /// and no ActionDiscoveryFinished broadcast is sent. Android broadcasts
        /// ACTION_DISCOVERY_FINISHED after a cancel.
        /// </summary>
        public bool CancelDiscovery() { IsDiscovering = false; return true; }

        internal static bool Exists(string address) => Devices().Any(d => d.Address == address);
    }

    public sealed class BluetoothDevice : Java.Lang.Object, IParcelable
    {
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";

        internal BluetoothDevice(string name, string address, Bond bondState)
        {
            Name = name;
            Address = address;
            BondState = bondState;
        }

        public string Name { get; }
        public string Address { get; }
        public Bond BondState { get; }

        /// <summary>
        /// The uuid is ignored, and no service record is looked up as Android does. The socket only
        /// ever writes to the device's capture file.
        /// </summary>
        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this);

        /// <summary>The hidden createRfcommSocket(int) that apps reach through JNI.</summary>
        internal BluetoothSocket CreateRfcommSocket(int channel) => new BluetoothSocket(this);

        public int DescribeContents() => 0;
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { dest.WriteString(Address); }
        public override string ToString() => Address;
    }

    public sealed class BluetoothSocket : Java.Lang.Object
    {
        readonly BluetoothDevice device;
        Stream output;

        internal BluetoothSocket(BluetoothDevice device) { this.device = device; }

        public BluetoothDevice RemoteDevice => device;
        public bool IsConnected => output != null;

        public void Connect()
        {
            if (!BluetoothAdapter.Exists(device.Address)) throw new Java.IO.IOException("read failed, socket might closed or timeout");
            Directory.CreateDirectory(BluetoothAdapter.Folder);
            output = new DeviceStream(Path.Combine(BluetoothAdapter.Folder, device.Address.Replace(':', '-') + ".out"));
        }

        public Stream OutputStream => output ?? throw new Java.IO.IOException("socket not connected");

        public void Close()
        {
            output?.Dispose();
            output = null;
        }

        protected override void Dispose(bool disposing) { Close(); }

        /// <summary>Bytes sent to the device, kept in its capture file.</summary>
        sealed class DeviceStream : Stream
        {
            readonly string path;
            public DeviceStream(string path) { this.path = path; }

            public override void Write(byte[] buffer, int offset, int count)
            {
                using (var file = new FileStream(path, FileMode.Append, FileAccess.Write)) file.Write(buffer, offset, count);
            }

            public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
            {
                Write(buffer, offset, count);
                return Task.FromResult(0);
            }

            public override Task FlushAsync(CancellationToken cancellationToken) => Task.FromResult(0);
            public override void Flush() { }
            public override bool CanRead => false;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
        }
    }
}
