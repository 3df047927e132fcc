/*
 * Content kinds for FormsWebView.ContentType; Html is the only member.
 */
namespace Framework.WebView
{
    public enum WebViewContentType
    {
        Html
    }
}
