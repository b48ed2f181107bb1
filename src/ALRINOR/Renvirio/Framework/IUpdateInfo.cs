/*
 * Data describing one release: its version, release date, description and message.
 */
using System;

namespace ALRINOR.Renvirio.Framework
{
    public interface IUpdateInfo
    {
        string Description { get; set; }
        string Message { get; set; }
        DateTime Released { get; set; }
        string Version { get; set; }
    }
}
