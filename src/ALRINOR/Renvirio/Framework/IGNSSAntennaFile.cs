namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// An antenna definition file (implemented by GNSS.GNSSAntennaFile).
    /// </summary>
    public interface IGNSSAntennaFile
    {
        string File { get; set; }
    }
}
