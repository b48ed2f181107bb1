/*
 * Marks an item with a validity flag that can be set.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface IValidatableItem
    {
        bool IsValid { get; set; }
    }
}
