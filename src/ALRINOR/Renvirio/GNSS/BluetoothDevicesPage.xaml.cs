/*
 * The radio of a profile: the Bluetooth devices a search finds (BluetoothDevicesViewModel, which the navigation gives).
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.GNSS
{
    public partial class BluetoothDevicesPage : ContentPage
    {
        public BluetoothDevicesPage()
        {
            InitializeComponent();
        }
    }
}
