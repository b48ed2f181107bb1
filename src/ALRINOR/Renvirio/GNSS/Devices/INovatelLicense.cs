using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    interface INovatelLicense
    {
        /// <summary>
        /// Description for method AddAuthCode in INovatelLicense
        /// </summary>
        void AddAuthCode(string strAuthCode, IProgressTransaction progressToken);
    }
}
