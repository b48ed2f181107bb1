/*
 * An item listed in a spinner, exposing only its read-only display Text.
 */
namespace ALRINOR.Renvirio.Framework {
    public interface ISpinnerItem
    {
        string Text
        {
            get;
        }
    }
}
