/*
 * Popup with two handlers that each broadcast a string through WeakReferenceMessenger, using the
 * token as the channel, and then close; only accepting also sends the DiscardProcessAvatar token.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Messaging;

namespace AvataresMaui.Popups;

public partial class PopupDescartar : Popup
{
	public PopupDescartar(){InitializeComponent();}

    void CerrarPop (System.Object sender, System.EventArgs e){ WeakReferenceMessenger.Default.Send("event", "EnableTabs"); Close(); }
    /// <summary>
    /// Tabs are re-enabled first, as in CerrarPop, so both ways out restore them before the popup
    /// closes.
    /// </summary>
    void AceptarPop(System.Object sender, System.EventArgs e){ WeakReferenceMessenger.Default.Send("event", "EnableTabs"); WeakReferenceMessenger.Default.Send("event", "DiscardProcessAvatar"); Close(); }
}
