namespace ALRINOR.Renvirio.DataSources
{
    /// <summary>
    /// A web map or feature service known by its name.
    /// </summary>
    public interface IWebService
    {
        string Name { get; set; }
    }

    /// <summary>
    /// Where and as whom a web service is reached.
    /// </summary>
    public interface IWebServiceConnection
    {
        string Url { get; set; }
        string User { get; set; }
        string Password { get; set; }
    }

    /// <summary>
    /// A web feature service; some servers give coordinates with the axes swapped.
    /// </summary>
    public interface IWebFeatureService : IWebService
    {
        bool InvertAxisOrientation { get; set; }
    }

    public class WebMapService : IWebService, IWebServiceConnection
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }

    public class WebFeatureService : IWebFeatureService, IWebServiceConnection
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public bool InvertAxisOrientation { get; set; }
    }
}
