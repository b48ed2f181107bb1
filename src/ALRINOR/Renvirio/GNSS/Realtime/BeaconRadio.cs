/*
 * Defines a beacon radio as a Radio subclass, serialized to XML under its own type name and
 * namespace. It pins two things: the radio channel is read from the base class but any assignment
 * throws, and the device ID is a constant GUID.
 */
using System;
using System.IO.Ports;
using ALRINOR.Renvirio.SurveyEngines;
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Ports;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    [Serializable]
    [System.Xml.Serialization.XmlType("BeaconRadio", Namespace = "ALRINOR.Devices.GNSS.Realtime")]
    public class BeaconRadio:Radio, IBeaconRadio
    {

        #region Constructors

        public BeaconRadio()
            : base()
        {
        }

        #endregion


        /// <summary>
        /// Gets or sets the radio channel.
        /// </summary>
        public override int RadioChannel
        {
            get { return base.RadioChannel; }
            // Any caller that assigns RadioChannel on a BeaconRadio gets an exception.
            set { throw new Exception("Value cannot be set"); }
        }
        /// <summary>
        /// Gets the device id.
        /// </summary>
        public override Guid ID
        {
            // The same literal is parsed on each read, so every BeaconRadio reports an equal ID.
            get { return new Guid("{65483EA7-826C-4F6D-ADB2-1035A46ADAAE}"); }
        }

    }
}
