/*
 * Hosts the app on Android and completes the web page's file chooser. When the result of request
 * PHOTO_REQUEST arrives and a callback is waiting, it passes the parsed pick, or null on cancel,
 * to that callback once and then drops it.
 */
using Android.App;
using Android.Content;
using Android.Webkit;

namespace AvataresMaui.Platforms.Android
{
    [Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true)]
    public class MainActivity : MauiAppCompatActivity
    {
        public const int PHOTO_REQUEST = 100;

        public static MainActivity Instance { get; private set; }

        /// <summary>
        /// Set by CustomWebChromeClient while the image chooser is open; gets the picked image, or null.
        /// </summary>
        public static IValueCallback mUploadCallbackAboveL;

        public MainActivity()
        {
            Instance = this;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == PHOTO_REQUEST && mUploadCallbackAboveL != null)
            {
                mUploadCallbackAboveL.OnReceiveValue(WebChromeClient.FileChooserParams.ParseResult((int)resultCode, data));
                // Cleared so that a later result cannot reach a callback that has already been
                // answered.
                mUploadCallbackAboveL = null;
            }
        }
    }
}
