// Stand-in for Android.Webkit (Mono.Android): a web view that keeps its history of addresses and its chrome
// client, and fetches no page. WebViewHandler raises MAUI's navigation events around it.
using Android.App;
using Android.Content;

namespace Android.Webkit
{
    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebSettings
    {
        public bool MediaPlaybackRequiresUserGesture { get; set; } = true;
        public bool JavaScriptEnabled { get; set; }
        public bool GeolocationEnabled { get; private set; }

        public void SetGeolocationEnabled(bool flag) => GeolocationEnabled = flag;
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

        public class FileChooserParams : Java.Lang.Object
        {
            public static Android.Net.Uri[] ParseResult(int resultCode, Intent data) =>
                resultCode == (int)Result.Ok && data?.Data != null ? new[] { data.Data } : null;
        }
    }

    public class WebView : Java.Lang.Object
    {
        readonly List<string> history = new();
        int current = -1;
        WebChromeClient chromeClient;

        public WebSettings Settings { get; } = new();

        public string Url => current < 0 ? null : history[current];

        internal string PreviousUrl => history[current - 1];

        public bool CanGoBack() => current > 0;

        public void SetWebChromeClient(WebChromeClient client) => chromeClient = client;

        internal void Visit(string url)
        {
            history.RemoveRange(current + 1, history.Count - current - 1);
            history.Add(url);
            current++;
        }

        internal void Back() => current--;

        // The page's file input: the chrome client may open a chooser and answer the page later through the callback.
        public void ShowFileChooser()
        {
            if (chromeClient?.OnShowFileChooser(this, new FileInput(Url), new WebChromeClient.FileChooserParams()) != true)
                Console.WriteLine("file input: no chooser");
        }

        sealed class FileInput : Java.Lang.Object, IValueCallback
        {
            readonly string page;

            public FileInput(string page) => this.page = page;

            public void OnReceiveValue(Java.Lang.Object value) =>
                Console.WriteLine($"file input of {page}: " + (value?.Value is Java.Lang.Object[] files ? string.Join(", ", files.Select(f => f.ToString())) : "nothing"));
        }
    }
}
