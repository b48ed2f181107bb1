/*
 * Internal single-method interface; CanCloseOnOk returns whether closing on OK is allowed.
 */
namespace ALRINOR.Renvirio.Framework
{
    internal interface ICloseQuery
    {
        bool CanCloseOnOk();
    }
}
