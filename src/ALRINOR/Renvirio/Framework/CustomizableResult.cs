/*
 * Hit-test outcomes numbered 0 to 5; NOT_INSIDE is 0, the enum's default value.
 */
namespace ALRINOR.Renvirio.Framework
{
    public enum CustomizableResult
    {
        NOT_INSIDE = 0,
        ON_LEFT = 1,
        ON_RIGHT = 2,
        IN_MIDDLE = 3,
        IN_GROUP = 4,
        IS_INSIDE = 5
    }
}
