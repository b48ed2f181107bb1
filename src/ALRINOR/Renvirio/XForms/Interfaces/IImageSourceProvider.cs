/*
 * Resolves a Xamarin.Forms ImageSource from a name.
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms.Interfaces
{
        public interface IImageSourceProvider
        {
            ImageSource GetSource(string name);
        }
}
