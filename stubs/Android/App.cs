// Stand-in for Android.App and Android.Content (Mono.Android): the activity's requests to other apps wait here
// until the device runner answers them.
using Android.Content;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public class Activity : Java.Lang.Object
    {
        int? waitingRequest;

        public bool IsFinishing { get; private set; }

        /// <summary>
        /// This stub only remembers the request code and prints the intent, while Android starts
        /// the other activity.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            waitingRequest = requestCode;
            Console.WriteLine($"file chooser: {intent.Title} ({intent.Target?.Type})");
        }

        // The other app's answer (the device runner's pick or cancel) to the request that is waiting.
        public void AnswerRequest(Result resultCode, Intent data)
        {
            var requestCode = waitingRequest ?? throw new InvalidOperationException("no request is waiting for an answer");
            waitingRequest = null;
            OnActivityResult(requestCode, resultCode, data);
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public void Finish() => IsFinishing = true;
    }
}

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";

        public Intent(string action = null) => Action = action;

        public string Action { get; }
        public string Type { get; private set; }
        public string Title { get; private set; }
        public Intent Target { get; private set; }
        public Android.Net.Uri Data { get; set; }

        /// <summary>
        /// The category is dropped in this stub, while Android's Intent adds it to the intent's
        /// categories.
        /// </summary>
        public Intent AddCategory(string category) => this;

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser) { Target = target, Title = title };
    }
}
