/*
 * Immutable holder for one web cart's URL template, name, removable flag and placement. Each value
 * is kept exactly as passed to the constructor and exposed through get-only properties.
 */
using PDFEditorApp.Utils;

namespace PDFEditorApp.TagManager.Configurations
{
    public class WebView2CartConfiguration
    {
        public WebView2CartConfiguration(string cartUrlTemplate, string cartName, bool isRemoveable, WebCardLocation location)
        {
            CartUrlTemplate = cartUrlTemplate;
            CartName = cartName;
            IsRemoveable = isRemoveable;
            Location = location;
        }

        /// <summary>
        /// Gets a template of cart url.
        /// </summary>
        public string CartUrlTemplate { get; }


        public string CartName { get; }


        public bool IsRemoveable { get; }

        public WebCardLocation Location { get; }
    }
}
