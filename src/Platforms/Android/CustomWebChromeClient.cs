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


        /// <summary>
        /// Stores the callback on MainActivity so the picked image can be returned after the
        /// PHOTO_REQUEST result.
        /// </summary>
        public override bool OnShowFileChooser(global::Android.Webkit.WebView webView, IValueCallback filePathCallback, WebChromeClient.FileChooserParams fileChooserParams)
        {
            // connect with MainActivity
            MainActivity.mUploadCallbackAboveL = filePathCallback;

            string savePath = Microsoft.Maui.Storage.FileSystem.Current.CacheDirectory;

            // This file path is built but not passed to the intent, so only gallery or file picks
            // are offered.
            Java.IO.File actualNewFile = new Java.IO.File(savePath + Java.IO.File.Separator + "IMG_" + DateTime.Now.Ticks.ToString() + ".jpg");

            var pickIntent = new Intent(Intent.ActionGetContent);
            pickIntent.AddCategory(Intent.CategoryOpenable);
            pickIntent.SetType("image/*");

            var chooserIntent = Intent.CreateChooser(pickIntent, "Choose Image");
            MainActivity.Instance.StartActivityForResult(chooserIntent, MainActivity.PHOTO_REQUEST);

            // Returning true tells the WebView the chooser is handled and the callback will be
            // invoked later.
            return true;
        }
    }
}
