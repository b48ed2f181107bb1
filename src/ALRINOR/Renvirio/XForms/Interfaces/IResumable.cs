/*
 * Declares the two callbacks an implementer handles when paused and resumed.
 */
namespace ALRINOR.Renvirio.XForms.Interfaces
{
    public interface IResumable
    {
        void OnPause();
        void OnResume();
    }
}
