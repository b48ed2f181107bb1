/*
 * Looks up the device service binder by name, where an unknown name gives null. It wraps the
 * binder as IDeviceService and checks that GPS power, antenna operation and the manufacturing data
 * each read back what was set.
 */
using Device.Service;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class DeviceServiceTests
    {
        [Fact]
        public void GpsPowerAntennaAndMfgDataGoThroughTheServiceBinding()
        {
            var binder = Android.OS.ServiceManager.GetService("DeviceService");
            Assert.NotNull(binder);
            Assert.Null(Android.OS.ServiceManager.GetService("NoSuchService"));
            IDeviceService service = DeviceServiceStub.AsInterface(binder);

            service.SetGpsPower(true);
            Assert.Equal("enabled", service.GpsPower);
            service.GpsAntennaOperation = 2;
            Assert.Equal(2, service.GpsAntennaOperation);

            var data = service.GetCustomerMfgData();
            // The customer block is 64 bytes; one byte is changed and the whole block is written
            // back.
            Assert.Equal(64, data.Length);
            data[0] = 0x42;
            Assert.True(service.SetCustomerMfgData(data));
            Assert.Equal(0x42, service.GetCustomerMfgData()[0]);
        }
    }
}
