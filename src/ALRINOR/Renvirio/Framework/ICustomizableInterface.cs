/*
 * Internal hit tests at integer x and y: one returns a CustomizableResult, and the others are
 * boolean checks for inside, left, right and middle.
 */
namespace ALRINOR.Renvirio.Framework
{
    internal interface ICustomizableInterface
    {
        CustomizableResult IsInsideCtrl(int x, int y);
        bool IsInside(int x, int y);
        bool IsInLeft(int x, int y);
        bool IsInRight(int x, int y);
        bool IsInMiddle(int x, int y);
    }
}
