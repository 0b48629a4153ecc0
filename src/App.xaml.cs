/*
 * Application entry point that loads its XAML resources and shows the shell.
 */
using AvataresMaui.Services;

namespace AvataresMaui;

public partial class App : Application
{
    public readonly IIdioma _idioma;

    public App(IIdioma idioma)
    {
		InitializeComponent();
        MainPage = new AppShell();

    }
}
