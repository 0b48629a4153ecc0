/*
 * Hosts the main three-tab page (avatar, shop, about) and acts as a hub for string-token messages
 * from WeakReferenceMessenger. Other views send tokens to open or close popups, switch tabs, pass
 * avatar URLs or ask for a download. The page answers by showing popups or sending tokens of its
 * own. Tab changes and back presses are turned into messages for the tab contents, and the
 * bProcessBack flag lets a tab hand a back press back to the system. Shop URLs are built from
 * translated base addresses and the email stored in Preferences, with cartAvatars recording which
 * product and avatar pairs were already sent to the shop interface.
 */
using CommunityToolkit.Maui.Storage;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Maui.Views;
using System.Linq;
using Sharpnado.Tabs;
using AvataresMaui.Models;
using AvataresMaui.Popups;
using AvataresMaui.Services;

namespace AvataresMaui;

public partial class MainPage : ContentPage
{
	/// <summary>
	/// Starts at -1 so the first tab selection counts as coming from no tab.
	/// </summary>
	int CurrentTab = -1;
	private readonly IIdioma _idioma;
	private IFileSaver _fileSaver;
	private PopupShare popupShare;
	private PopupDescargar popupDescargar;
	private PopupCarrito popupCarrito;
	/// <summary>
	/// Its token is passed to the file saver in DownloadFileAsync.
	/// </summary>
	private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
	/// <summary>
	/// Set once the shop tab has been selected and never reset here; it changes how AvatarUrl
	/// routes form URLs.
	/// </summary>
	private bool bShopLoaded = false;
	private bool bProcessBack = false;
	/// <summary>
	/// Product and avatar pairs already routed to the interface URL, so a repeated form URL falls
	/// back to the plain shop URL.
	/// </summary>
	private List<CartAvatar> cartAvatars = new List<CartAvatar>();

	public MainPage(IFileSaver fileSaver)
	{
		InitializeComponent();
		_fileSaver = fileSaver;
        _idioma = ServiceHelper.GetService<IIdioma>();
        Loaded += Page_Loaded;
        TabButton.TapCommand = new TapCommand(SendBackButton);
        // Tab_Changed is attached only after this initial selection.
        TabHost.SelectedIndex = 0;
        SubscribeMsg();
        TabHost.SelectedTabIndexChanged += Tab_Changed;
	}

    private void Page_Loaded(object sender, EventArgs e)
    {
        CheckEmail();
    }

    private void Tab_Changed(object sender, SelectedPositionChangedEventArgs e)
    {
        int index = (int)e.SelectedPosition;

        // Reselecting the avatar tab while it is already current asks it to refresh.
        if (index == 0 && CurrentTab == index)
        {
            WeakReferenceMessenger.Default.Send<string, string>("event", "UpdateAvatarTab");
        }

        // Example: moving from tab 0 (or no tab) to tab 1 sends GetAvatarUrl, while moving from
        // tab 2 to tab 1 does not, because 2 is not below 1.
        if (index == 1 && CurrentTab < 1)
        {
            WeakReferenceMessenger.Default.Send<string, string>("event", "GetAvatarUrl");
        }

        if (index == 1)
        {
            bShopLoaded = true;
        }

        CurrentTab = index;
    }

    private void CheckEmail()
    {
        // The email popup appears only when no email has been stored yet.
        if (Microsoft.Maui.Storage.Preferences.Get("email", "").Length != 0) return;
        this.ShowPopup(new PopupEmail());
    }

	public void ChangeIndex()
	{
		TabHost.SelectedIndex = 0;
	}

    void SubscribeMsg()
    {
        // Clears earlier registrations so calling this again does not register the same tokens
        // twice.
        WeakReferenceMessenger.Default.UnregisterAll(this);
        WeakReferenceMessenger.Default.Register<string, string>(this, "GoToIndex", (r, d) => { ChangeIndex(); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "BackButtonApp", (r, d) => { ProcessBackButton(); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "ShowPopup", (r, d) => { ShowPopup(d); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "ShowPopupShare", (r, d) => { popupShare = new PopupShare(); this.ShowPopup(popupShare); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "HidePopupShare", (r, d) => { popupShare.Close(); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "ShowPopupCarrito", (r, d) => { ShowPopupCarrito(); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "HidePopupCarrito", (r, d) => { HidePopupCarrito(); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "AvatarUrl", (r, d) => { AvatarUrl(d); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "MainAvatarUrlShop", (r, d) => { SetShopUrl(d); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "EnableTabs", (r, d) => { EnableTabs(); });
        WeakReferenceMessenger.Default.Register<string, string>(this, "ShowPopupDownload", (r, d) => { popupDescargar = new PopupDescargar(); this.ShowPopup(popupDescargar); });
        // Any download failure closes the download popup, and the exception goes no further.
        WeakReferenceMessenger.Default.Register<string, string>(this, "DownloadFile", async (r, d) => { try { await DownloadFileAsync(d); } catch { HidePopupDownload(); } });
        WeakReferenceMessenger.Default.Register<string, string>(this, "HidePopupDownload", (r, d) => { HidePopupDownload(); });
    }

    private void ShowPopup(string data)
    {
        // Tabs stay unselectable until some view sends EnableTabs; an unknown value disables them
        // without showing any popup.
        DisableTabs();
        switch (data)
        {
            case "compra":
                this.ShowPopup(new PopupCompra());
                break;
            case "email":
                this.ShowPopup(new PopupEmail());
                break;
            case "account":
                this.ShowPopup(new PopupCuenta());
                break;
            case "descartar":
                this.ShowPopup(new PopupDescartar());
                break;
        }
    }

    private void AvatarUrl(string currentUrl)
    {
        // Before the shop tab has been seen, a form URL only opens the cart popup.
        if (currentUrl.ToLower().Contains("formulario") && !bShopLoaded) ShowPopupCarrito();

        if (bShopLoaded)
        {
            // With forced loading, a new pair is recorded and its interface URL is sent to the
            // shop; a pair already seen sends nothing.
            ShopUrl info = GetShopUrl(currentUrl, bShopLoaded);
            if (info.isInterface)
            {
                ShowPopupCarrito();
                WeakReferenceMessenger.Default.Send<string, string>(info.Url, "SetShopUrl");
            }
        }
    }

    private void SetShopUrl(string currentUrl)
    {
        // Forced loading gives the interface URL for a new form pair, and otherwise the plain shop
        // URL with the email.
        ShopUrl info = GetShopUrl(currentUrl, true);
        WeakReferenceMessenger.Default.Send<string, string>(info.Url, "SetShopUrl");
    }

    private void ShowPopupCarrito()
    {
        popupCarrito = new PopupCarrito();
        this.ShowPopup(popupCarrito);
    }

    private void HidePopupCarrito()
    {
        // Repeated hide calls do nothing once the field is null; the field is cleared only if
        // Close does not throw.
        if(popupCarrito == null) return;
        try
        {
            popupCarrito.Close();
            popupCarrito = null;
        }
        catch
        {

        }
    }

    /// <summary>
    /// Ends a download that failed. Close errors are ignored, for example when the popup was already dismissed.
    /// </summary>
    private void HidePopupDownload()
    {
        try
        {
            popupDescargar.Close();
        }
        catch
        {

        }
    }

    private ShopUrl GetShopUrl(string currentUrl, bool bForceLoad)
    {
        var translate = new TranslateExtension();
        string email = Uri.EscapeDataString(Microsoft.Maui.Storage.Preferences.Get("email", ""));
        ShopUrl info = new ShopUrl();

        // Default result: the UrlShop value plus the escaped stored email, marked as not an
        // interface URL.
        info.Url = translate.GetValue("UrlShop") + "?email=" + email;
        info.isInterface = false;
        if (currentUrl.ToLower().Contains("formulario"))
        {
            string prod = "";
            string avatar = "";
            // Example: a path ending "/p5/a9" gives avatar "a9" and product "p5"; with no slash,
            // avatar gets the whole string and product stays empty.
            string[] text = currentUrl.Split('/');
            try
            {
                avatar = text[text.Length - 1];
                prod = text[text.Length - 2];
            }
            catch { }

            // Only pairs not seen before are marked as interface; without bForceLoad the pair is
            // not recorded and the plain shop URL is kept.
            if (!cartAvatars.Where(a => a.avatarId == avatar && a.productId == prod).Any())
            {
                if(bForceLoad)
                {
                    CartAvatar avatarItem = new CartAvatar();
                    avatarItem.avatarId = avatar;
                    avatarItem.productId = prod;
                    cartAvatars.Add(avatarItem);
                    info.Url = translate.GetValue("UrlShopInterface") + "AppInterface.aspx?prod=" + prod + "&avatar=" + avatar + "&email=" + email;
                }

                info.isInterface = true;
            }
        }

        return info;
    }

    protected override bool OnBackButtonPressed()
    {
        // The first press is consumed and passed to the current tab. Once a tab replies
        // BackButtonApp, the flag lets the next press go through to the system.
        if (!bProcessBack)
        {
            SendBackButton(null);
            return true;
        }
        else
        {
            bProcessBack = false;
            base.OnBackButtonPressed();
            return false;
        }
    }

    private void BackClick(System.Object sender, EventArgs e)
    {
        SendBackButton(null);

    }

    private void SendBackButton(object data)
    {
        TabButton.Style = (Style)Resources["ButtonTabPress"];

        // Only indices 0 to 2 send a token; any other index sends nothing.
        switch (TabHost.SelectedIndex)
        {
            case 0:
                // Avatar
                WeakReferenceMessenger.Default.Send<string, string>("event", "BackButtonAvatar");
                break;
            case 1:
                // Shop
                WeakReferenceMessenger.Default.Send<string, string>("event", "BackButtonShop");
                break;
            case 2:
                // About
                WeakReferenceMessenger.Default.Send<string, string>("event", "BackButtonAbout");
                break;
        }
    }

    private void BackButtonStyle()
    {
        if(Microsoft.Maui.Devices.DeviceInfo.Current.Idiom == Microsoft.Maui.Devices.DeviceIdiom.Tablet)
        {
            TabButton.Style = (Style)Resources["ButtonTablet"];
            return;
        }

        TabButton.Style = (Style)Resources["ButtonTab"];
    }

    private void ProcessBackButton()
    {
        // Arms the flag so the next OnBackButtonPressed returns false instead of forwarding the
        // press again.
        bProcessBack = true;
        base.OnBackButtonPressed();
    }

    private async Task DownloadFileAsync(string avatarData)
    {
        // Expects "name$#$url"; without the separator, indexing [1] throws and the DownloadFile
        // handler closes the popup.
        string avatarName = avatarData.Split("$#$")[0];
        string avatarUrl = avatarData.Split("$#$")[1];

        using (var client = new HttpClient())
        {
            using (var response = await client.GetAsync(avatarUrl))
            {
                // A failed status throws before the popup is closed, leaving that to the handler's
                // catch.
                response.EnsureSuccessStatusCode();
                byte[] fileBytes = await response.Content.ReadAsByteArrayAsync();
                try
                {
                    // The popup closes once the bytes are read, before the save dialog; close
                    // errors are ignored.
                    popupDescargar.Close();
                }
                catch
                {

                }
                using (var stream = new MemoryStream(fileBytes))
                {
                    // Saved with a .jpg extension whatever the content type.
                    await _fileSaver.SaveAsync(avatarName + ".jpg", stream, cancellationTokenSource.Token);
                }
            }
        }
    }

    private void DisableTabs()
    {
        // Assumes exactly three tabs, at indices 0 to 2.
        TabHost.Tabs[0].IsSelectable = false;
        TabHost.Tabs[1].IsSelectable = false;
        TabHost.Tabs[2].IsSelectable = false;
    }

    private void EnableTabs()
    {
        TabHost.Tabs[0].IsSelectable = true;
        TabHost.Tabs[1].IsSelectable = true;
        TabHost.Tabs[2].IsSelectable = true;
    }
}
