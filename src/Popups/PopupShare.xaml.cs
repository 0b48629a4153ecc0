/*
 * Popup whose constructor only builds its XAML layout, with no behaviour in code.
 */
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;

namespace AvataresMaui.Popups;

public partial class PopupShare : Popup
{

    public PopupShare()
	{
		InitializeComponent();
	}
}
