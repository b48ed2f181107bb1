/*
 * The image source provider that App registers: an image name is taken as the name of a file of
 * the app (on Android, a drawable of the package).
 */
using ALRINOR.Renvirio.XForms.Interfaces;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms.Services
{
    public class DefaultImageSourceProvider : IImageSourceProvider
    {
        public ImageSource GetSource(string name)
        {
            return ImageSource.FromFile(name);
        }
    }
}
