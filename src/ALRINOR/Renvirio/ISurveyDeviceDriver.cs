using System;
namespace ALRINOR.Renvirio
{
    public interface ISurveyDeviceDriver
    {
        #region Properies

        /// <summary>
        /// Gets the unique ID of the survey device driver.
        /// </summary>
        Guid ID
        {
            get;
        }

        /// <summary>
        /// Gets the type of the survey device driver.
        /// </summary>
        SurveyDeviceDriverType Type
        {
            get;
        }

        /// <summary>
        /// Gets the name of the survey device driver..
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// Gets the description of the survey device driver.
        /// </summary>
        string Description
        {
            get;
        }

        /// <summary>
        /// Gets the manufacturer of the survey device driver.
        /// </summary>
        string Manufacturer
        {
            get;
        }
        #endregion

        /// <summary>
        /// Gets if a device is embedded.
        /// </summary>
        bool IsDeviceEmbedded();
        /// <summary>
        /// Gets if the device driver has been installed.
        /// </summary>
        bool IsDriverInstalled();

        /// <summary>
        /// Creates a survey device.
        /// </summary>
        /// <returns>Survey device</returns>
        ISurveyDevice CreateDevice();
    }
}
