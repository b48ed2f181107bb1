/*
 * Adds a group hit test at integer x and y to ICustomizableInterface.
 */
namespace ALRINOR.Renvirio.Framework
{
    internal interface ICustomizableGroup : ICustomizableInterface
    {
        bool IsInGroup(int x, int y);
    }
}
