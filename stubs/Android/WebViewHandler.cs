// Stand-in for MAUI's Android web view handler: its platform view is the stand-in Android.Webkit.WebView. A new
// source, a followed link, GoBack and Reload raise Navigating (a cancel stops there), then record the address, show
// on the output that the page loads, set CanGoBack and raise Navigated. A navigation that a Navigating handler
// starts replaces the one being decided.
using Microsoft.Maui;
using Microsoft.Maui.Handlers;

namespace Android
{
    public class WebViewHandler : ViewHandler<IWebView, Webkit.WebView>, IWebViewDelegate
    {
        static readonly PropertyMapper<IWebView, WebViewHandler> mapper = new()
        {
            [nameof(IWebView.Source)] = (handler, view) => view.Source?.Load(handler),
        };

        static readonly CommandMapper<IWebView, WebViewHandler> commands = new()
        {
            [nameof(IWebView.GoBack)] = (handler, view, args) =>
            {
                if (handler.PlatformView.CanGoBack()) handler.Navigate(WebNavigationEvent.Back, handler.PlatformView.PreviousUrl, handler.PlatformView.Back);
            },
            [nameof(IWebView.Reload)] = (handler, view, args) => handler.Navigate(WebNavigationEvent.Refresh, handler.PlatformView.Url, () => { }),
        };

        string deciding;

        public WebViewHandler() : base(mapper, commands)
        {
        }

        protected override Webkit.WebView CreatePlatformView() => new();

        public void LoadUrl(string url)
        {
            if (!string.IsNullOrEmpty(url)) FollowLink(url);
        }

        public void LoadHtml(string html, string baseUrl) => throw new NotSupportedException("pages are not rendered here");

        // The page follows a link to the address.
        public void FollowLink(string url) => Navigate(WebNavigationEvent.NewPage, url, () => PlatformView.Visit(url));

        void Navigate(WebNavigationEvent kind, string url, Action record)
        {
            if (url == null) return;
            deciding = url;
            if (VirtualView.Navigating(kind, url) || deciding != url) return;
            deciding = null;
            record();
            Console.WriteLine("page loads: " + url);
            VirtualView.CanGoBack = PlatformView.CanGoBack();
            VirtualView.Navigated(kind, url, WebNavigationResult.Success);
        }
    }
}
