/*
 * A dialog view model that also carries an editable value of any type.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface IValueModifierDialog : IDialogViewModel
    {
        object Value { get; set; }
    }
}
