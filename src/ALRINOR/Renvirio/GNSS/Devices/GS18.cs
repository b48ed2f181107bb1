/*
 * The GS18 smart antenna's own device class, which its driver (SurveyDeviceDriverGS18) creates:
 * the NovAtel device with the sensor type that GNSSNovatelDevice reads as GS18 (GS16IRAND).
 */
namespace ALRINOR.Renvirio.GNSS.Devices
{
    internal class GS18 : GNSSNovatelDevice
    {
        public GS18(string strLogFile) : base(GNSSSensorType.GS16IRAND, strLogFile)
        {
        }
    }
}
