namespace ALRINOR.Renvirio.CloudStorage
{
    /// <summary>The OAuth sign-in of a cloud storage service: the page the browser opens and the address it returns to.</summary>
    public interface IAuthenticator
    {
        string RedirectUrl
        {
            get;
        }

        string GetAuthorizeUrl();
    }
}
