/*
 * Defines a data-free exception derived from AlrinorException, built only through the
 * parameterless base constructor, to signal a rejected authorization key.
 */
using Android.Util;
using Android.Hardware.Usb;

using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.GNSS
{
    public class NovatelDeviceInvalidAuthKeyException : AlrinorException
    {
        public NovatelDeviceInvalidAuthKeyException() : base(){}
    }

}
