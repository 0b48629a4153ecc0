/*
 * Offers cancel and accept: cancel only sends the "EnableTabs" notification and closes; accept
 * also overwrites the stored "email" preference, removes all messenger registrations and sets a
 * new AppShell as the main page.
 */
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;

namespace AvataresMaui.Popups;

public partial class PopupCuenta : Popup
{

    public PopupCuenta()
	{

        InitializeComponent();
    }

    private void CerrarPop(object sender, EventArgs e)
    {

        WeakReferenceMessenger.Default.Send<string, string>("event", "EnableTabs");
        Close();
    }
    private void AceptarPop(object sender, EventArgs e)
    {

        WeakReferenceMessenger.Default.Send<string, string>("event", "EnableTabs");
        Preferences.Set("email", "");
        // Reset follows the Send above, so current recipients still get that message before every
        // registration is cleared.
        WeakReferenceMessenger.Default.Reset();
        Application.Current.MainPage = new AppShell();
        Close();
    }
}
