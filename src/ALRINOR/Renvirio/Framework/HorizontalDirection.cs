/*
 * Left is 1 and Right is 2, so the default value 0 matches neither.
 */
namespace ALRINOR.Renvirio.Framework
{
    public enum HorizontalDirection
    {
        Left = 1,
        Right = 2
    }
}
