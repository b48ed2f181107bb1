// Stands in for the Apache HTTP client interfaces of the Android OS (Org.Apache.Http).
using Android.Runtime;

namespace Org.Apache.Http
{
    public partial interface IHttpResponse : IJavaObject
    {
    }
}
