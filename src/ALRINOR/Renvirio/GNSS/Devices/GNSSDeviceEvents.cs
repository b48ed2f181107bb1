namespace ALRINOR.Renvirio.GNSS.Devices
{
   /// <summary>
   /// Defines events for a GNSS device.
   /// </summary>
   public abstract class GNSSDeviceEvents
   {
      protected GNSSDeviceEvents()
      {
      }
      /// <summary>
      /// This delegate specifies the function to handle the event that is raised when the reference antenna has been changed.
      /// </summary>
      public delegate void OnReferenceAntennaChangedEventHandler();

      /// <summary>
      /// This delegate specifies the function to handle the event that is raised when the rover antenna has been changed.
      /// </summary>
      public delegate void OnRoverAntennaChangedEventHandler();
   }
}
