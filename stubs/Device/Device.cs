// The device runner: plays the phone that the app runs on. It starts the app as Android does (MainApplication, then
// MainActivity) on the stand-in phone, takes typed commands one a line, and prints the screen after each.
using Android;
using Android.App;
using Android.Content;
using AvataresMaui.Platforms.Android;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Sharpnado.Tabs;

namespace Device
{
    public sealed class Device : IDisposable
    {
        readonly Phone phone;
        readonly MainActivity activity;

        public Device(string dataDirectory)
        {
            phone = new Phone(dataDirectory);
            activity = phone.Run(() =>
            {
                new MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer).OnCreate();
                var started = new MainActivity();
                started.OnCreate();
                return started;
            });
            phone.WaitIdle();
        }

        public bool IsClosed => activity.IsFinishing;

        public static void Main(string[] args)
        {
            var data = args.Length == 2 && args[0] == "--data" ? args[1] : Path.Combine(Path.GetTempPath(), "avatares-device");
            using var device = new Device(data);
            Console.WriteLine(device.Screen());
            for (var line = Console.ReadLine(); line != null && line.Trim() != "quit" && !device.IsClosed; line = Console.ReadLine())
            {
                if (line.Trim().Length == 0) continue;
                Console.WriteLine("> " + line);
                device.Execute(line);
                Console.WriteLine(device.IsClosed ? "the app is closed" : device.Screen());
            }
        }

        // Runs one command on the main thread and waits until the app has settled; a failure is shown, not thrown.
        public void Execute(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var argument = line.Trim().Split(' ', 2).ElementAtOrDefault(1);
            try
            {
                phone.Run(() => Command(words[0], argument, words));
            }
            catch (Refused e)
            {
                Console.WriteLine("refused: " + e.Message);
            }
            catch (Exception e)
            {
                Console.WriteLine($"error: {e.GetBaseException().GetType().Name}: {e.GetBaseException().Message}");
            }
            phone.WaitIdle();
        }

        void Command(string command, string argument, string[] words)
        {
            if (command is "tab" or "upload" or "refresh" && Popups.Count > 0) throw new Refused(Popups.Last());
            switch (command)
            {
                case "tab": TabHost.Tap(int.Parse(argument)); break;
                case "tap": ((IButton)Find(argument, e => e is IButton)).Clicked(); break;
                case "type": ((Entry)Find(words[1], e => e is Entry)).Text = words.ElementAtOrDefault(2) ?? ""; break;
                case "open": Handler(VisibleWebView).FollowLink(argument); break;
                case "upload": Handler(VisibleWebView).PlatformView.ShowFileChooser(); break;
                case "pick": activity.AnswerRequest(Result.Ok, new Intent { Data = Android.Net.Uri.Parse("file://" + Path.GetFullPath(argument)) }); break;
                case "cancel": activity.AnswerRequest(Result.Canceled, null); break;
                case "back": Back(); break;
                case "refresh": Refresh(); break;
                case "show": break;
                default: throw new ArgumentException("unknown command: " + command);
            }
        }

        ContentPage Page => (ContentPage)((Shell)activity.Window.Page).CurrentPage;

        TabHostView TabHost => Page.FindByName<TabHostView>("TabHost");

        List<Popup> Popups => PopupExtensions.OpenPopups(Page);

        View VisibleView => ((ContentView)Page.FindByName<ViewSwitcher>("Switcher").Children[TabHost.SelectedIndex]).Content;

        Microsoft.Maui.Controls.WebView VisibleWebView => Visible(VisibleView).OfType<Microsoft.Maui.Controls.WebView>().First();

        static WebViewHandler Handler(Microsoft.Maui.Controls.WebView view) => (WebViewHandler)view.Handler;

        // The shown elements under this one, itself first.
        static IEnumerable<Element> Visible(Element element) =>
            element is null or VisualElement { IsVisible: false } ? Enumerable.Empty<Element>()
            : ((IElementController)element).LogicalChildren.SelectMany(Visible).Prepend(element);

        // The element of this name (x:Name) or text, in the top popup while one is open, else in the visible view.
        Element Find(string nameOrText, Func<Element, bool> kind) =>
            Visible((Element)Popups.LastOrDefault() ?? VisibleView).Where(kind)
                .FirstOrDefault(e => e.StyleId == nameOrText || (e as Button)?.Text == nameOrText)
            ?? (Popups.Count > 0 ? throw new Refused(Popups.Last()) : throw new ArgumentException("nothing to tap or type in: " + nameOrText));

        // A popup is a dialog over the whole window: the page and the tabs under it take no touch.
        sealed class Refused(Popup popup) : Exception(popup.GetType().Name + " is open over the page");

        // Device back goes to the open popup first, as to a dialog: it closes if it can be dismissed, else stays.
        void Back()
        {
            var popup = Popups.LastOrDefault();
            if (popup == null) activity.OnBackPressed();
            else if (popup.CanBeDismissedByTappingOutsideOfPopup) popup.Close();
        }

        // Pull to refresh, which a disabled refresh view does not let happen.
        void Refresh()
        {
            var refreshView = Visible(VisibleView).OfType<RefreshView>().First();
            if (refreshView.IsEnabled) refreshView.IsRefreshing = true;
            else Console.WriteLine("refresh: not allowed here");
        }

        public string Screen() => phone.Run(() =>
        {
            var tabs = TabHost.Tabs.Select((tab, i) => (tab is TabButton ? "back" : tab.Label) + (i == TabHost.SelectedIndex ? " *" : "") + (tab.IsSelectable ? "" : " (locked)"));
            var screen = new List<string> { "tabs: " + string.Join(" | ", tabs), "view:" };
            screen.AddRange(Visible(VisibleView).Select(Describe).Where(d => d != null));
            foreach (var popup in Popups)
            {
                screen.Add("popup " + popup.GetType().Name + ":");
                screen.AddRange(Visible(popup).Select(Describe).Where(d => d != null));
            }
            return string.Join(Environment.NewLine, screen);
        });

        static string Describe(Element element)
        {
            var name = string.IsNullOrEmpty(element.StyleId) ? "" : " " + element.StyleId;
            return element switch
            {
                Microsoft.Maui.Controls.WebView web => "  web: " + Handler(web).PlatformView.Url,
                RefreshView { IsEnabled: false } => "  (pull to refresh off)",
                Label label => "  text: " + label.Text,
                Button button => $"  button{name}: {button.Text}",
                ImageButton button => $"  image button{name}: {Source(button.Source)}",
                Entry entry => $"  entry{name}: {entry.Text}",
                Image image => "  image: " + Source(image.Source),
                _ => null,
            };
        }

        static string Source(ImageSource source) => (source as FileImageSource)?.File ?? source?.ToString();

        public void Dispose() => phone.Quit();
    }
}
