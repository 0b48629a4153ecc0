using Microsoft.Extensions.DependencyInjection;

namespace AvataresMaui.Models
{
    public static class ServiceHelper
    {
        public static TService GetService<TService>() => Current.GetService<TService>();

        public static IServiceProvider Current
        {
            get
            {
#if WINDOWS10_0_17763_0_OR_GREATER
                return MauiWinUIApplication.Current.Services;
#elif ANDROID
                return MauiApplication.Current.Services;
#elif IOS || MACCATALYST
                return MauiUIApplicationDelegate.Current.Services;
#else
                return IPlatformApplication.Current?.Services;
#endif
            }
        }
    }
}
