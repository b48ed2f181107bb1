/*
 * There are only two values, OK (0) and Cancel (1); every other name is an alias equal to one of
 * them.
 */
namespace ALRINOR.Renvirio.Framework
{
    public enum DialogViewResult
    {
        OK = 0,
        Cancel = 1,
        Ok = OK,
        Accept = OK,
        Accepted = OK,
        Affirmative = OK,
        Confirmed = OK,
        Positive = OK,
        Success = OK,
        Negative = Cancel,
        Rejected = Cancel
    }
}
