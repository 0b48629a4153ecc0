using AvataresMaui.Services;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Storage;
using Sharpnado.Tabs;

namespace AvataresMaui;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .UseSharpnadoTabs(loggerEnable: false)
            .ConfigureMauiHandlers(handlers =>
            {
#if ANDROID
                handlers.AddHandler(typeof(RefreshView), typeof(DragAndDropCollectionView.Droid.CustomRefreshViewHandler));
#endif
            });

        builder.Services.AddSingleton<IIdioma, Idioma>();
        builder.Services.AddSingleton<IFileSaver>(FileSaver.Default);
        builder.Services.AddTransient<MainPage>();
        builder.Services.AddLocalization();

        return builder.Build();
    }
}
