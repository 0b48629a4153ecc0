// Stand-in for MAUI's Android application class (Microsoft.Maui.MauiApplication, in MAUI's Android assembly) and
// the platform's part of starting it: the main thread's dispatcher, the device's Essentials, then the app.
using Android.Runtime;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;

namespace Microsoft.Maui
{
    public abstract class MauiApplication : IPlatformApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership)
        {
        }

        public static MauiApplication Current { get; private set; }

        public IServiceProvider Services { get; private set; }

        public IApplication Application { get; private set; }

        protected abstract MauiApp CreateMauiApp();

        public virtual void OnCreate()
        {
            var phone = Android.Phone.Current;
            DispatcherProvider.SetCurrent(phone);
            Android.Essentials.Install(phone, GetType().Assembly);
            DependencyService.RegisterSingleton<IFontNamedSizeService>(new FontNamedSizes());
            Current = this;
            Services = CreateMauiApp().Services;
            IPlatformApplication.Current = this;
            Application = Services.GetRequiredService<IApplication>();
        }

        // Android's sizes, in sp, for the named font sizes that XAML may give.
        sealed class FontNamedSizes : IFontNamedSizeService
        {
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10,
                NamedSize.Small or NamedSize.Header or NamedSize.Default => 14,
                NamedSize.Medium => 17,
                NamedSize.Large => 22,
                NamedSize.Body or NamedSize.Subtitle => 16,
                NamedSize.Caption => 12,
                NamedSize.Title => 24,
                _ => throw new ArgumentOutOfRangeException(nameof(size)),
            };
        }
    }
}
