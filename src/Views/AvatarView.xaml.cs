/*
 * Hosts the avatar website inside an app view and links it to the rest of the app through string
 * messages on the default WeakReferenceMessenger. Each navigation is checked against an allow
 * list. Share, download and purchase-complete links are turned into a native share, a download
 * popup or a return to the avatar page. Every finished navigation is stored in currentUrl, and
 * back handling, refresh gating, tab updates and the URL replies all read it later. Event handlers
 * and message registrations are set up in the constructor, and the Android WebView is configured
 * once its platform handler exists.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Webkit;
using CommunityToolkit.Mvvm.Messaging;
using AvataresMaui;
using AvataresMaui.Models;
using AvataresMaui.Platforms.Android;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using Platform = Microsoft.Maui.ApplicationModel.Platform;

namespace AvataresMaui.Views;

public partial class AvatarView : ContentView
{

	/// <summary>
	/// Set true on a library detail address and false on any non-library address; a library address
	/// without the detail marker leaves it unchanged.
	/// </summary>
	private bool UrlDetalle = false;
    /// <summary>
    /// Last address reported by Navigated; it stays empty until the first page finishes loading, so
    /// the URL replies send an empty string before then.
    /// </summary>
    private string currentUrl = "";

    /// <summary>
    /// The progress bar is shown only on the first Navigating event; UpdateAvatarWebView shows it
    /// again itself when it reloads.
    /// </summary>
    private bool FirstLoad = true;

    /// <summary>
    /// Entries that parse as absolute URIs match by scheme, host and path prefix, and other entries
    /// match as a substring of the path; the constructor appends the configured purchase address.
    /// </summary>
    public List<string> whiteList = new List<string>()
	{
		"https://storefront-avatar-web.example/",
		"https://storefront-avatar-web-prod.example",
        "https://avatar.storefront.example",
        "https://avatar.partnerstore.example",
        "cart-payment.aspx",
        "about:blank"
    };

    /// <summary>
    /// Any page whose address contains one of these turns off pull-to-refresh; this is checked
    /// after every navigation.
    /// </summary>
    public List<string> blackListRefresh = new List<string>()
    {
        "disenador",
        "formulario"
    };

    /// <summary>
    /// In UpdateAvatarTab, a current address containing one of these reloads the avatar page
    /// directly instead of showing the discard popup.
    /// </summary>
    public List<string> whiteListBack = new List<string>()
    {
        "productos"
    };

    public AvatarView()
	{
        InitializeComponent();

        // Both handlers are attached before SetWebView assigns Source, so the first navigation
        // already passes through the allow-list check.
        avatarWebView.Navigated += OnNavigatedHandler;
        avatarWebView.Navigating += OnNavigating;

        SetWebView();

        ViewAppearing();
        TranslateExtension extension = new TranslateExtension();
        string purchaseComplete = extension.GetValue("UrlPurchase");
        whiteList.Add(purchaseComplete);

        // Clears any earlier registrations for this recipient, because registering the same token
        // twice for one recipient throws.
        WeakReferenceMessenger.Default.UnregisterAll(this);

        // In all five registrations the message payload is ignored; only the token selects the
        // action.
        WeakReferenceMessenger.Default.Register<string, string>(this, "BackButtonAvatar", (r, d) =>
        {
            BackButtonPressed();
        });

        WeakReferenceMessenger.Default.Register<string, string>(this, "DiscardProcessAvatar", (r, d) =>
        {
            UpdateAvatarWebView();
        });

        WeakReferenceMessenger.Default.Register<string, string>(this, "UpdateAvatarTab", (r, d) =>
        {
            UpdateAvatarTab();
        });

        WeakReferenceMessenger.Default.Register<string, string>(this, "GetAvatarUrl", (r, d) =>
        {
            GetAvatarUrl();
        });

        WeakReferenceMessenger.Default.Register<string, string>(this, "GetAvatarUrlShop", (r, d) =>
        {
            GetAvatarUrlShop();
        });
    }

    /// <summary>
    /// With no stored email, Source is never set and nothing loads; for example, a base of X and a
    /// mail of m give the address X/m.
    /// </summary>
    private void SetWebView()
    {
        TranslateExtension extension = new TranslateExtension();
        string mail = Preferences.Get("email", "");
        if(mail.Length > 0)
        {
            avatarWebView.Source = extension.GetValue("UrlAvatar")+"/"+mail;
        }
    }

    /// <summary>
    /// Replies with the last navigated address; GetAvatarUrlShop does the same under a different
    /// reply token.
    /// </summary>
    private void GetAvatarUrl()
    {
        WeakReferenceMessenger.Default.Send<string, string>(currentUrl, "AvatarUrl");
    }

    private void GetAvatarUrlShop()
    {
        WeakReferenceMessenger.Default.Send<string, string>(currentUrl, "MainAvatarUrlShop");
    }

    /// <summary>
    /// IsRefreshing is cleared again in OnNavigatedHandler once the reloaded page arrives.
    /// </summary>
    private void refreshView_Refreshing(object sender, EventArgs e)
    {
        refreshView.IsRefreshing = true;
        avatarWebView.Reload();
    }

    /// <summary>
    /// When the web history can go back, CheckUrlBack decides; a false result, or an empty history,
    /// passes the back press on to the app.
    /// </summary>
    protected void BackButtonPressed()
    {
        if (avatarWebView.CanGoBack)
        {
            if (!CheckUrlBack())
            {
                SendBackButtonApp();
            }
        }
        else
        {
            SendBackButtonApp();
        }
    }

    private void SendBackButtonApp()
    {
        WeakReferenceMessenger.Default.Send<string, string>("event", "BackButtonApp");
    }

    /// <summary>
    /// Hides the progress bar, records the address and re-evaluates whether pull-to-refresh is
    /// allowed on this page.
    /// </summary>
    public void OnNavigatedHandler(object sender, WebNavigatedEventArgs args)
    {
        progressbar.IsVisible = false;
        currentUrl = args.Url;
        CheckRefresh();
        refreshView.IsRefreshing = false;
    }

    /// <summary>
    /// Handles three cases. On library pages only the detail page steps back in history, and other
    /// library pages return false so the app handles back. Pages under the base address step back
    /// in history. Any other allowed page is replaced by the avatar page. The library test ignores
    /// case, but the base test does not.
    /// </summary>
    private bool CheckUrlBack()
	{
        bool navigate = false;
        TranslateExtension extension = new TranslateExtension();
        string urlAvatar = extension.GetValue("UrlAvatar");
        string urlBase = extension.GetValue("UrlBase");
        if (currentUrl.ToLower().Contains("biblioteca"))
        {
            if (currentUrl.ToLower().Contains("avatar-detalle"))
            {
                avatarWebView.GoBack();
                navigate = true;
            }
            else
            {
                navigate = false;
            }
        }
        else if (currentUrl.Contains(urlBase))
        {
            avatarWebView.GoBack();
            navigate = true;
        }
        else
        {
            avatarWebView.Source = urlAvatar;
            navigate = true;
        }
        return navigate;
    }

    public async Task ShareFile(string urlJson)
    {
        // A failed fetch or a reply that is no avatar ends the share too: the overlay is hidden.
        try
        {
            string jsonData = "";
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(urlJson);
                jsonData = await response.Content.ReadAsStringAsync();
            }

            JsonDataAvatar avatarInfo = JsonConvert.DeserializeObject<JsonDataAvatar>(jsonData);
            TranslateExtension extension = new TranslateExtension();
            string urlShop = extension.GetValue("UrlShop");
            using (var client = new HttpClient())
            {
                // The image address is upgraded to https before download.
                var avatarUrl = avatarInfo.avatarUrl.Replace("http://", "https://");
                using (HttpResponseMessage response = await client.GetAsync(avatarUrl))
                {
                    response.EnsureSuccessStatusCode();
                    byte[] imageBytes = await response.Content.ReadAsByteArrayAsync();
                    // Each share gets a random file name, so repeated shares do not overwrite each
                    // other in the cache directory.
                    var customName = Guid.NewGuid().ToString() + ".jpg";
                    var localPath = Path.Combine(FileSystem.CacheDirectory, customName);
                    File.WriteAllBytes(localPath, imageBytes);

                    await Share.Default.RequestAsync(new ShareFileRequest
                    {
                        Title = avatarInfo.avatarName + " - " + urlShop,
                        File = new ShareFile(localPath)
                    });
                }
            }
            // The overlay is hidden only after the share sheet request completes.
            HideOverlay();
        }
        catch
        {
            HideOverlay();
        }
    }

    public async Task DownloadFile(string urlJson)
    {
        // A failed fetch or a reply that is no avatar ends the download: its popup is closed.
        try
        {
            string jsonData = "";
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(urlJson);
                jsonData = await response.Content.ReadAsStringAsync();
            }


            JsonDataAvatar avatarInfo = JsonConvert.DeserializeObject<JsonDataAvatar>(jsonData);
            string avatarUrl = avatarInfo.avatarUrl.Replace("http://", "https://");
            string avatarName = avatarInfo.avatarName;
            // The receiver gets name and address joined by "$#$"; for example, the name Avatar1
            // and the address U give "Avatar1$#$U".
            WeakReferenceMessenger.Default.Send<string, string>(avatarName + "$#$" + avatarUrl, "DownloadFile");
        }
        catch
        {
            WeakReferenceMessenger.Default.Send<string, string>("event", "HidePopupDownload");
        }
    }

    private void OnNavigating(object sender, WebNavigatingEventArgs e)
    {
        if (FirstLoad)
        {
            progressbar.IsVisible = true;
        }

        FirstLoad = false;

        // Lowercased once, so the library, share, download and purchase checks below ignore case.
        string currURL = e.Url.ToLower();

        if (currURL.Contains("biblioteca"))
        {
            if (currURL.Contains("avatar-detalle"))
            {
                UrlDetalle = true;
            }
        }
        else
        {
            UrlDetalle = false;
        }

        // A non-allowed target is cancelled and the discard popup is requested instead.
        if (!CheckURLWhiteList(currURL))
        {
            e.Cancel = true;
            WeakReferenceMessenger.Default.Send<string, string>("descartar", "ShowPopup");
        }
        else
        {
            if (currURL.Contains("imageshare"))
            {
                ShowOverlay();
                // Started without await, so this handler can set Cancel before it returns; the
                // overlay is hidden when the task ends.
                ShareFile(e.Url);
                e.Cancel = true;
            }
            if (currURL.Contains("imagedownload"))
            {
                WeakReferenceMessenger.Default.Send<string, string>("event", "ShowPopupDownload");
                // Also not awaited; DownloadFile either hands the name and address on or closes
                // the download popup.
                DownloadFile(e.Url);
                e.Cancel = true;
            }

            TranslateExtension extension = new TranslateExtension();
            string purchaseComplete = extension.GetValue("UrlPurchase");
            string urlAvatar = extension.GetValue("UrlAvatar");
            // A purchase-complete address is not cancelled; it shows the purchase popup and
            // replaces Source with the avatar page.
            if (currURL.Contains(purchaseComplete))
            {
                WeakReferenceMessenger.Default.Send<string, string>("compra", "ShowPopup");
                avatarWebView.Source = urlAvatar;
            }
        }
    }

    private void ShowOverlay()
    {
        WeakReferenceMessenger.Default.Send<string, string>("event", "ShowPopupShare");
    }

    private void HideOverlay()
    {
        WeakReferenceMessenger.Default.Send<string, string>("event", "HidePopupShare");
    }

    private async void ViewAppearing()
    {
        await progressbar.ProgressTo(0.9, 900, Easing.SpringIn);
        
    }

    /// <summary>
    /// Returns false when the address does not parse, and true when any entry matches. For example,
    /// a site entry with path "/" admits every page on its own scheme and host, while
    /// "cart-payment.aspx" admits that page on any host.
    /// </summary>
    private bool CheckURLWhiteList(string url)
    {
        bool isWhiteList = false;
        Uri.TryCreate(url, UriKind.Absolute, out Uri address);
        foreach(var urlWhiteList in whiteList)
        {
            // A site entry allows pages on its own scheme and host under its path; a page name allows that page on any host.
            if (address != null && (Uri.TryCreate(urlWhiteList, UriKind.Absolute, out Uri site)
                ? address.Scheme == site.Scheme && address.Host == site.Host && address.AbsolutePath.StartsWith(site.AbsolutePath)
                : address.AbsolutePath.Contains(urlWhiteList)))
            {
                isWhiteList = true;
            }
        }
        return isWhiteList;
    }

    /// <summary>
    /// Substring match, case-sensitive, against the last navigated address; one match is enough to
    /// disable refresh.
    /// </summary>
    private void CheckRefresh()
    {
        bool allow = true;
        foreach (var urlBlackList in blackListRefresh)
        {
            if (currentUrl.Contains(urlBlackList))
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
    }

    /// <summary>
    /// Resets the bar to 0, shows it, and animates it toward 0.9 over 900 ms; OnNavigatedHandler
    /// hides it when the page arrives.
    /// </summary>
    private void UpdateAvatarWebView()
    {
        TranslateExtension extension = new TranslateExtension();
        string urlAvatar = extension.GetValue("UrlAvatar");
        avatarWebView.Source = urlAvatar;
        progressbar.Progress = 0;
        progressbar.IsVisible = true;
        ViewAppearing();
    }

    /// <summary>
    /// Does nothing on the library home page. Elsewhere, a product page reloads the avatar page,
    /// and any other page requests the discard popup.
    /// </summary>
    private void UpdateAvatarTab()
    {
        TranslateExtension extension = new TranslateExtension();
        string urlAvatar = extension.GetValue("UrlAvatar");

        if (!currentUrl.ToLower().Contains("home/biblioteca"))
        {
            bool allow = true;
            foreach (var url in whiteListBack)
            {
                if (currentUrl.Contains(url))
                {
                    allow = false;
                }
            }

            if (allow)
            {
                WeakReferenceMessenger.Default.Send<string, string>("descartar", "ShowPopup");
            }
            else
            {
                UpdateAvatarWebView();
            }
        }
    }
    /// <summary>
    /// The platform WebView exists only after a handler is attached; when the cast gives null, for
    /// example while the handler is being removed, nothing is configured.
    /// </summary>
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        var webView = avatarWebView.Handler?.PlatformView as Android.Webkit.WebView;
        if (webView is not null)
        {
            // Sets a chrome client built with the main activity, allows media to play without a
            // user gesture, and turns on geolocation and JavaScript.
            webView.SetWebChromeClient(new CustomWebChromeClient(MainActivity.Instance));
            webView.Settings.MediaPlaybackRequiresUserGesture = false;
            webView.Settings.SetGeolocationEnabled(true);
            webView.Settings.JavaScriptEnabled = true;
        }
    }
    /// <summary>
    /// Checks read access and then write access, and requests each one that is not granted, waiting
    /// for each prompt before the next.
    /// </summary>
    private async void WebView_Loaded(object sender, EventArgs e)
    {
        var readAccessStatus = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
        if (readAccessStatus != PermissionStatus.Granted)
        {
            if (Permissions.ShouldShowRationale<Permissions.StorageRead>())
            {
                // permission is not granted, hence we should show an explanation as to why this app needs these permissions.
            }
            await Permissions.RequestAsync<Permissions.StorageRead>();
        }
        var writeAccessStatus = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
        if (writeAccessStatus != PermissionStatus.Granted)
        {
            if (Permissions.ShouldShowRationale<Permissions.StorageWrite>())
            {
                // permission is not granted, hence we should show an explanation as to why this app needs these permissions.
            }
            await Permissions.RequestAsync<Permissions.StorageWrite>();
        }
    }
}
