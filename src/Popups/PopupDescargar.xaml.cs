/*
 * Popup whose code-behind only loads its XAML layout, with no handlers.
 */
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Messaging;

namespace AvataresMaui.Popups;

public partial class PopupDescargar : Popup
{
	public PopupDescargar(){InitializeComponent();}
}
