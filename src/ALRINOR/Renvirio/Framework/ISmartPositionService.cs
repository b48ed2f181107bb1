/*
 * Connect runs asynchronously and reports its outcome as a SmartPosConnectionError.
 */
using System.Threading.Tasks;

namespace ALRINOR.Renvirio.Framework
{
    public interface ISmartPositionService
    {
        Task<SmartPosConnectionError> Connect();
    }
}
