using System;

namespace ALRINOR.Renvirio.Ports
{
    /// <summary>
    /// Serial communication functions.
    /// </summary>
    interface ISerialDataTransfer
    {
        /// <summary>
        /// Gets or sets the name of the port.
        /// </summary>
        String PortName { get; set; }

        /// <summary>
        /// Initialize for read/write.
        /// </summary>
        void Init();

        /// <summary>
        /// Tries to open the port.
        /// </summary>
        void Open();

        /// <summary>
        /// Tries to close the port.
        /// </summary>
        void Close();

        /// <summary>
        /// Indicates if port has been opened.
        /// </summary>
        bool IsOpen();

        /// <summary>
        /// Polls the port for available data.
        /// </summary>
        int Read(Byte[] byBuffer, Int32 nOffset, Int32 nCount);

        /// <summary>
        /// Writes provided data to the port.
        /// </summary>
        int Write(Byte[] byBuffer, Int32 nOffset, Int32 nCount);
    }
}
