/*
 * Hosts the shop WebView and connects it to app-wide messages. The constructor registers handlers
 * for back-button and set-URL messages, then asks for the shop URL. Navigation events drive the
 * progress bar and pull-to-refresh, hide the cart popup on cart pages and send mailto links to the
 * system. When the handler changes, the Android WebView gets its chrome client and settings.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Android.Webkit;
using AvataresMaui.Models;
using AvataresMaui.Platforms.Android;
using Microsoft.Maui.Handlers;

namespace AvataresMaui.Views;

public partial class ShopView : ContentView
{
	private string currentUrl = "";
	/// <summary>
	/// URL substrings on which pull-to-refresh is turned off; matching uses Contains, so
	/// query-string variants of these pages match too.
	/// </summary>
	public List<string> blackListRefresh = new List<string>()
	{
		"cart-order.aspx"
	};
	/// <summary>
	/// Limits the progress bar to the first navigation only.
	/// </summary>
	private bool FirstLoad = true;
    

    public ShopView()
	{
        
		InitializeComponent();
		// Drops any earlier registrations for this instance so the tokens below are not registered
		// twice.
		WeakReferenceMessenger.Default.UnregisterAll(this);
        WeakReferenceMessenger.Default.Register<string, string>(this, "BackButtonShop", (r, d) =>
        {
			BackButtonPressed();
		});

        WeakReferenceMessenger.Default.Register<string, string>(this, "SetShopUrl", (r, d) =>
        {
            UpdateUrl(d);
        });

        shopWebView.Navigating += OnNavigating;
		shopWebView.Navigated += OnNavigatedHandler;
		// Sent after both registrations, so a reply on "SetShopUrl" delivered during this call
		// still reaches UpdateUrl.
		GetShopUrl();
        ViewAppearing();
	}

    private void GetShopUrl()
    {
        WeakReferenceMessenger.Default.Send("event", "GetAvatarUrlShop");
    }

    private void UpdateUrl(string data)
    {
        shopWebView.Source = data;
    }

    private void refreshView_Refreshing(object sender, EventArgs e)
    {
        // Muestra el indicador de carga
        refreshView.IsRefreshing = true;

		// Realiza la acción de recarga (por ejemplo, recargar contenido de un WebView)
		shopWebView.Reload();
    }

    private void HideOverlayCart()
    {
        WeakReferenceMessenger.Default.Send("event", "HidePopupCarrito");
    }

    protected void BackButtonPressed()
    {
        if (shopWebView.CanGoBack)
        { 
            shopWebView.GoBack();
        }
        else
        {
            // With no web history left, control passes to whatever handles "GoToIndex".
            WeakReferenceMessenger.Default.Send("data", "GoToIndex");

        }

    }



    public void OnNavigatedHandler(object sender, WebNavigatedEventArgs args)
    {
        progressbar.IsVisible = false;
        // CheckRefresh reads this last completed URL.
        currentUrl = args.Url;
        CheckRefresh();
        refreshView.IsRefreshing = false;
    }

    private void CheckRefresh()
    {
        bool allow = true;
        // Example: for ".../cart-order.aspx?id=3" the entry matches, allow becomes false and
        // refresh is disabled; the check below also hides the cart popup.
        foreach (var blackitem in blackListRefresh)
        {
            if (currentUrl.Contains(blackitem))
            {
                allow = false;
            }
        }

        if (allow)
        {
            refreshView.IsEnabled = true;
        }
        else
        {
            refreshView.IsEnabled = false;
        }

        if (currentUrl.Contains("cart-order"))
        {
            HideOverlayCart();
        }
    }

    private void OnNavigating(object sender, WebNavigatingEventArgs e)
    {
        if (FirstLoad)
        {

            progressbar.IsVisible = true;
        }
        // Cleared on the first Navigating event, so later navigations leave the bar as is, while
        // every Navigated event hides it.
        FirstLoad = false;
        // mailto links are opened through Browser, and the WebView's own navigation is cancelled.
        if (e.Url.StartsWith("mailto"))
        {
            Uri uri = new Uri(e.Url);
            Browser.Default.OpenAsync(uri);
            e.Cancel = true;
        }
    }

    private async void ViewAppearing()
    {
        // Animates toward 90% over 900 ms; OnNavigatedHandler hides the bar once a page loads.
        await progressbar.ProgressTo(.9, 900, Easing.SpringIn);
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        // The cast yields null when no handler is attached, and then the configuration is skipped.
        var wv = shopWebView.Handler?.PlatformView as Android.Webkit.WebView;
        if (wv != null)
        {
            wv.SetWebChromeClient(new CustomWebChromeClient(MainActivity.Instance));
            wv.Settings.MediaPlaybackRequiresUserGesture = false;
            wv.Settings.SetGeolocationEnabled(true);
            wv.Settings.JavaScriptEnabled = true;
        }
    }

    /// <summary>
    /// Read access is checked and requested before write access, so at most one prompt is shown at
    /// a time.
    /// </summary>
    private async void WebView_Loaded(object sender, EventArgs e)
    {
        var statusread = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
        if (statusread != PermissionStatus.Granted)
        {
            Permissions.ShouldShowRationale<Permissions.StorageRead>();
            await Permissions.RequestAsync<Permissions.StorageRead>();
        }
        var statuswrite = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
        if (statuswrite != PermissionStatus.Granted)
        {
            Permissions.ShouldShowRationale<Permissions.StorageWrite>();
            await Permissions.RequestAsync<Permissions.StorageWrite>();
        }
    }
}
