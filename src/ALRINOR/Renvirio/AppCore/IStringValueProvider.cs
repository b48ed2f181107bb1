/*
 * Looks up strings by key, through an indexer or through TryGetProperty, which reports whether the
 * lookup succeeded.
 */
namespace ALRINOR.Renvirio.AppCore
{
    public interface IStringValueProvider
    {
        bool TryGetProperty(string name, out string result);

        string this[string key]
        {
            get;
        }
    }
}
