/*
 * Defines a CommunityToolkit popup whose code holds no logic beyond loading its XAML markup.
 */
using AvataresMaui.Models;
using AvataresMaui.Resources.Languages;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Xaml;

namespace AvataresMaui.Popups
{
    public partial class PopupCarrito : Popup
    {
        public PopupCarrito()
        {
            // Must run first so elements named in the XAML exist before any later code uses them.
            InitializeComponent();
        }
    }
}
