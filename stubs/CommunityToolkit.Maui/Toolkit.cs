// Stand-in for the CommunityToolkit.Maui library: popups that a page keeps while they are open, toasts and a file
// saver that show on the device's output, and the builder call.
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Storage;

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        /// <summary>
        /// Returns the builder unchanged, while the toolkit's call registers its handlers and
        /// services.
        /// </summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Core
{
    public enum ToastDuration
    {
        Short,
        Long,
    }

    public interface IToast
    {
        Task Show(CancellationToken token = default);
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    public class Toast : IToast
    {
        string text;

        /// <summary>
        /// Duration and text size are ignored here, while the toolkit's toast uses them.
        /// </summary>
        public static IToast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14) => new Toast { text = message };

        public Task Show(CancellationToken token = default)
        {
            Console.WriteLine("toast: " + text);
            return Task.CompletedTask;
        }
    }
}

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        internal Page Page { get; set; }

        public bool CanBeDismissedByTappingOutsideOfPopup { get; set; } = true;

        public void Close()
        {
            if (Page == null || !PopupExtensions.OpenPopups(Page).Remove(this)) throw new InvalidOperationException("The popup is not open.");
            Page = null;
            Console.WriteLine("popup closes: " + GetType().Name);
        }
    }

    public static class PopupExtensions
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Page, List<Popup>> open = new();

        public static void ShowPopup(this Page page, Popup popup)
        {
            popup.Page = page;
            OpenPopups(page).Add(popup);
            Console.WriteLine("popup opens: " + popup.GetType().Name);
        }

        // The popups open over the page, the last one on top.
        public static List<Popup> OpenPopups(Page page) => open.GetOrCreateValue(page);
    }
}

namespace CommunityToolkit.Maui.Storage
{
    public interface IFileSaver
    {
        Task<string> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default);
    }

    // Saves into the device's downloads folder, beside the app's data.
    public class FileSaver : IFileSaver
    {
        public static IFileSaver Default { get; } = new FileSaver();

        public async Task<string> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default)
        {
            // Saves straight into a fixed folder, unlike the toolkit, which asks the user where to
            // save.
            var folder = Directory.CreateDirectory(Path.Combine(FileSystem.Current.AppDataDirectory, "..", "Download")).FullName;
            var path = Path.Combine(folder, fileName);
            using (var file = File.Create(path)) await stream.CopyToAsync(file, cancellationToken);
            Console.WriteLine("saved file: " + path);
            return path;
        }
    }
}
