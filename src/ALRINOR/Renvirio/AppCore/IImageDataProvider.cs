/*
 * Returns image data looked up by name, as an untyped object.
 */
namespace ALRINOR.Renvirio.AppCore
{
    public interface IImageDataProvider
    {
        object GetImageData(string name);
    }
}
