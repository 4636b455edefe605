using System.Diagnostics.CodeAnalysis;

namespace QuareFen.Utils
{
    /// <summary>
    /// Checks of web addresses.
    /// </summary>
    public static class HttpUrlHelper
    {
        /// <summary>
        /// Determines whether the value is an absolute http or https URL.
        /// </summary>
        public static bool IsValidHttpUrl([NotNullWhen(true)] string? url)
        {
            // Null, relative paths and any scheme other than http or https, such as ftp or file,
            // return false.
            return Uri.TryCreate(url, UriKind.Absolute, out Uri? uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
