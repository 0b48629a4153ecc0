/*
 * Dismisses the popup after sending the string "event" under the "EnableTabs" token through the
 * default weak-reference messenger.
 */
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Storage;

namespace AvataresMaui.Popups;

public partial class PopupCompra : Popup
{
	public PopupCompra()
	{

		InitializeComponent();
    }
    private void CerrarPop(object sender, EventArgs e)
    {

        // Sent before Close, so recipients registered for that token are notified while the popup
        // is still open.
        WeakReferenceMessenger.Default.Send<string, string>("event", "EnableTabs");
        Close();
    }
}
