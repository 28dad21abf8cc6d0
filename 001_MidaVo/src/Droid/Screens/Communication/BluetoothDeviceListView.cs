using System;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Droid.Helpers;

namespace MidaVo.Droid.Screens.Communication
{
    /// <summary>
    /// Orientation and keyboard changes do not recreate the activity, so the receiver registrations
    /// and the list contents survive a rotation.
    /// </summary>
    [Activity(Label = "bluetooth", Theme = "@android:style/Theme.Dialog", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public class BluetoothDeviceListView : Activity
    {
        // Return Intent extra
        public const string EXTRA_DEVICE_ADDRESS = "device_address";

        // Member fields
        BluetoothAdapter btAdapter;
        /// <summary>
        /// Static so the nested Receiver, which cannot reach this activity's instance fields, can
        /// add discovered devices. Each OnCreate replaces both adapters.
        /// </summary>
        static ArrayAdapter<string> pairedDevicesArrayAdapter;
        static ArrayAdapter<string> newDevicesArrayAdapter;
        BroadcastReceiver receiver;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (SharedModel.skinEnum == SharedModel.SkinEnum.darkPlasticGUI)
            {
                    // The theme has to be applied before SetContentView inflates the layout.
                    // Otherwise the views use the dialog theme from the Activity attribute.
                    SetTheme(Resource.Style.AppTheme);
            }
            else if (SharedModel.skinEnum == SharedModel.SkinEnum.lightflatblue)
            {
                    SetTheme(Resource.Style.AppThemeLight);
            }

            // Set screen orientation based on the device
            RequestedOrientation = AndroidHelpers.GetScreenOrentation(this);

            // Set up the window
            this.RequestWindowFeature(WindowFeatures.IndeterminateProgress);

            // Must come after RequestWindowFeature, because Android rejects window features
            // requested once content has been set.
            SetContentView(Resource.Layout.device_list);

            // Set result CANCELED incase the user backs out
            SetResult(Result.Canceled);

            // Initialize the button to perform device discovery
            Button scanButton = FindViewById<Button>(Resource.Id.btn_refresh_devices);
            scanButton.Click += delegate (object sender, EventArgs e)
            {
                DoDiscovery();
                var senderAsView = sender as View;
                // The button is hidden after the first press, so the scan is started from here
                // only once per dialog.
                senderAsView.Visibility = ViewStates.Gone;
            };



            // Initialize array adapters. One for already paired devices and
            // one for newly discovered devices
            pairedDevicesArrayAdapter = new ArrayAdapter<string>(this, Resource.Layout.device_name);
            newDevicesArrayAdapter = new ArrayAdapter<string>(this, Resource.Layout.device_name);

            // Find and set up the ListView for paired devices
            ListView pairedListView = FindViewById<ListView>(Resource.Id.paired_devices);
            pairedListView.Adapter = pairedDevicesArrayAdapter;
            pairedListView.ItemClick += DeviceListClick;

            // Find and set up the ListView for newly discovered devices
            ListView newDevicesListView = FindViewById<ListView>(Resource.Id.new_devices);
            newDevicesListView.Adapter = newDevicesArrayAdapter;
            newDevicesListView.ItemClick += DeviceListClick;

            // Register for broadcasts when a device is discovered
            receiver = new Receiver(this);
            IntentFilter filter = new IntentFilter(BluetoothDevice.ActionFound);
            // One receiver is registered for two actions, and OnReceive tells them apart by
            // intent.Action. The single UnregisterReceiver in OnDestroy removes both
            // registrations.
            RegisterReceiver(receiver, filter);

            // Register for broadcasts when discovery has finished
            filter = new IntentFilter(BluetoothAdapter.ActionDiscoveryFinished);
            RegisterReceiver(receiver, filter);

            // Get the local Bluetooth adapter
            btAdapter = BluetoothAdapter.DefaultAdapter;

            // Get a set of currently paired devices
            try
            {
                // DefaultAdapter is null on hardware without Bluetooth, and BondedDevices can
                // throw when permission is missing. Either failure lands in the catch, which lists
                // message rows instead of devices.
                ICollection<BluetoothDevice> pairedDevices = btAdapter.BondedDevices;

                // If there are paired devices, add each one to the ArrayAdapter
                if (pairedDevices.Count > 0)
                {
                    FindViewById<View>(Resource.Id.title_paired_devices).Visibility = ViewStates.Visible;
                    foreach (BluetoothDevice device in pairedDevices)
                    {
                        // Each row is "name\naddress". DeviceListClick returns this whole text.
                        pairedDevicesArrayAdapter.Add(device.Name + "\n" + device.Address);
                    }
                }
                else
                {
                    pairedDevicesArrayAdapter.Add(GeneralHelpers.translate("não existem equipamentos emparelhados!"));
                }
            }
            catch (Exception ex)
            {
                // These message rows are ordinary list items, like the placeholder above. Tapping
                // one returns its text as the result, just like a device row.
                pairedDevicesArrayAdapter.Add(GeneralHelpers.translate("não tem permissão para pesquisar dispositivos bluetooth!"));
                pairedDevicesArrayAdapter.Add(ex.Message);
            }
            
        }


        /// <summary>
        /// Discovery runs on the shared adapter and would continue after this activity is gone
        /// unless it is cancelled here.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Make sure we're not doing discovery anymore
            if (btAdapter != null)
            {
                btAdapter.CancelDiscovery();
            }

            // Unregister broadcast listeners
            UnregisterReceiver(receiver);
        }

        /// <summary>
        /// Start device discover with the BluetoothAdapter
        /// </summary>
        private void DoDiscovery()
        {

            // Indicate scanning in the title
            SetProgressBarIndeterminateVisibility(true);
            FindViewById<View>(Resource.Id.title_new_devices).Visibility = ViewStates.Visible;

            // If we're already discovering, stop it
            if (btAdapter.IsDiscovering)
            {
                // A scan that is already running is stopped so that StartDiscovery begins a new
                // one.
                btAdapter.CancelDiscovery();
            }

            // Request discover from BluetoothAdapter
            btAdapter.StartDiscovery();
        }

        /// <summary>
        /// The on-click listener for all devices in the ListViews
        /// </summary>
        private void DeviceListClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Cancel discovery because it's costly and we're about to connect
            btAdapter.CancelDiscovery();

            // Get the device text shown in the View
            TextView txtView = e.View as TextView;
            string info = txtView.Text.ToString();
            // The extra carries the full row text, the device name and address separated by a
            // newline, so whoever reads EXTRA_DEVICE_ADDRESS receives that format.
            string address = info;

            // Create the result Intent and include the MAC address
            Intent intent = new Intent();
            intent.PutExtra(EXTRA_DEVICE_ADDRESS, address);

            // Set result and finish this Activity
            SetResult(Result.Ok, intent);
            Finish();
        }

        /// <summary>
        /// A nested class holds no outer instance. The activity is passed in for the progress
        /// indicator, and new rows go through the static adapter.
        /// </summary>
        public class Receiver : BroadcastReceiver
        {
            private Activity _chat;

            public Receiver(Activity chat)
            {
                _chat = chat;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                string action = intent.Action;

                // When discovery finds a device
                if (action == BluetoothDevice.ActionFound)
                {

                    // Get the BluetoothDevice object from the Intent
                    BluetoothDevice device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);

                    // If it's already paired, skip it, because it's been listed already
                    if (device.BondState != Bond.Bonded)
                    {
                        // New rows use the same "name\naddress" format as the paired list.
                        newDevicesArrayAdapter.Add(device.Name + "\n" + device.Address);
                    }
                }
                // When discovery is finished, hide the progress indicator
                else if (action == BluetoothAdapter.ActionDiscoveryFinished)
                {
                  _chat.SetProgressBarIndeterminateVisibility(false);
                }
            }
        }

    }
}
