/*
 * Sends a web page's file-upload request to the system image picker. The WebView callback is kept
 * in a static field on MainActivity, and the chooser starts under MainActivity's photo request
 * code so the picked image comes back through that activity.
 */
using Android.Content;
using Android.Webkit;
using AvataresMaui.Platforms.Android;

namespace AvataresMaui.Platforms.Android
{
    internal class CustomWebChromeClient : WebChromeClient
    {

        MainActivity activity;

        public CustomWebChromeClient(MainActivity context)
        {
            activity = context;
        }


        public override bool OnShowFileChooser(global::Android.Webkit.WebView webView, IValueCallback filePathCallback, WebChromeClient.FileChooserParams fileChooserParams)
        {
            // connect with MainActivity
            MainActivity.mUploadCallbackAboveL = filePathCallback;

            var pickIntent = new Intent(Intent.ActionGetContent);
            pickIntent.AddCategory(Intent.CategoryOpenable);
            pickIntent.SetType("image/*");

            var chooserIntent = Intent.CreateChooser(pickIntent, "Choose Image");
            MainActivity.Instance.StartActivityForResult(chooserIntent, MainActivity.PHOTO_REQUEST);

            // Returning true tells the WebView that this client handles the chooser and will
            // answer the stored callback later.
            return true;
        }
    }
}
