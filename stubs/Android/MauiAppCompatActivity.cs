// Stand-in for MAUI's Android activity (Microsoft.Maui.MauiAppCompatActivity, in MAUI's Android assembly): makes
// the app's window, shows its page (the current Shell page is created as the platform does) and gives each element
// a handler as it appears, children before parents; device back goes to the window's back handling.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Handlers;

namespace Microsoft.Maui
{
    public class MauiAppCompatActivity : Android.App.Activity
    {
        IMauiContext context;

        public Window Window { get; private set; }

        public virtual void OnCreate()
        {
            var platform = MauiApplication.Current;
            context = new MauiContext(platform.Services);
            Attach((Application)platform.Application);
            Window = (Window)platform.Application.CreateWindow(new ActivationState(context));
            Window.DescendantAdded += (s, e) => Attach(e.Element);
            Window.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Window.Page)) Show();
            };
            Attach(Window);
            Show();
        }

        void Show()
        {
            Attach(Window.Page);
            if (Window.Page is Shell shell)
                ((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
        }

        void Attach(Element element)
        {
            if (element.Handler != null) return;
            foreach (var child in ((IElementController)element).LogicalChildren) Attach(child);
            IElementHandler handler = element switch
            {
                Microsoft.Maui.Controls.WebView => new Android.WebViewHandler(),
                IView => new PlainViewHandler(),
                _ => new PlainElementHandler(),
            };
            handler.SetMauiContext(context);
            element.Handler = handler;
        }

        // Device back: what the window does not take closes the activity.
        public void OnBackPressed()
        {
            if (!((IWindow)Window).BackButtonClicked()) Finish();
        }

        sealed class PlainViewHandler : ViewHandler<IView, object>
        {
            public PlainViewHandler() : base(new PropertyMapper<IView, PlainViewHandler>())
            {
            }

            protected override object CreatePlatformView() => new object();
        }

        sealed class PlainElementHandler : ElementHandler<IElement, object>
        {
            public PlainElementHandler() : base(new PropertyMapper<IElement, PlainElementHandler>())
            {
            }

            protected override object CreatePlatformElement() => new object();
        }
    }
}
