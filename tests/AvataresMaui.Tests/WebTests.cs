/*
 * Checks the web views behind the tabs: tab 0 holds the avatar site, tab 1 the partner shop, tab 2
 * About and tab 3 a back button. The cases cover the whitelist that cancels off-site links with
 * PopupDescartar, reselecting and pull-to-refresh rules, and how form pages on the avatar site
 * feed the shop's interface page. They also cover back navigation per tab and the app closing.
 * Each case starts a Session with a stored e-mail and matches screen text.
 */
using System.Text.RegularExpressions;

namespace AvataresMaui.Tests;

public class WebTests
{
    const string Site = "https://avatar.storefront.example";
    /// <summary>
    /// The trailing newline makes Contains match the whole address, so the user page and the bare
    /// library page below never match each other.
    /// </summary>
    const string UserPage = "web: " + Site + "/home/biblioteca/ana@example.com\n";
    const string AvatarPage = "web: " + Site + "/home/biblioteca\n";
    const string Shop = "https://avatar.partnerstore.example/";

    [Fact]
    public void TabsShowEachView()
    {
        using var app = new Session().WithEmail();

        // The shop gets the e-mail as a query value, with @ encoded as %40.
        Assert.Contains("tabs: Elementos visuales | añade de tu avatar a tu carrito de compras * | Info | back\nview:\n  web: " + Shop + "?email=ana%40example.com\n", app.Do("tab 1"));
        Assert.Contains("button labelUserEmail: ana@example.com", app.Do("tab 2"));
        Assert.Contains(UserPage, app.Do("tab 0"));
    }

    [Fact]
    public void TappingTheAvatarTabAgainRefreshesByPage()
    {
        using var app = new Session().WithEmail();
        app.Do("tab 0");
        // Reselecting the avatar tab while its user page is shown loads nothing.
        Assert.DoesNotContain("page loads", app.Do("tab 0"));

        app.Do($"open {Site}/productos/5");
        var reloaded = app.Do("tab 0");
        // Away from the library, reselecting reloads the bare library page without asking.
        Assert.Contains("page loads: " + Site + "/home/biblioteca\n", reloaded);
        Assert.DoesNotContain("popup", reloaded);

        app.Do($"open {Site}/disenador/5");
        // On a designer page, reselecting asks with PopupDescartar instead of reloading.
        Assert.Contains("popup opens: PopupDescartar", app.Do("tab 0"));
    }

    [Fact]
    public void PopupFromShowPopupLocksTheTabsUntilClosed()
    {
        using var app = new Session().WithEmail();

        var locked = app.Do("open https://elsewhere.example/");
        // While the popup is open every page tab is marked locked; the back button is not.
        Assert.Contains("tabs: Elementos visuales * (locked) | añade de tu avatar a tu carrito de compras (locked) | Info (locked) | back", locked);

        app.Do("tap Cerrar");
        // After Cerrar the tabs answer again: tab 1 becomes selected and loses its lock marks.
        Assert.Contains("añade de tu avatar a tu carrito de compras * | Info | back", app.Do("tab 1"));
    }

    [Fact]
    public void AvatarPageCancelsLinksOffTheWhitelistAndOpensThePurchasePopup()
    {
        using var app = new Session().WithEmail();

        // An address off the whitelist is cancelled, so the user page stays shown behind the
        // popup.
        var cancelled = app.Do("open https://elsewhere.example/");
        Assert.Contains("popup opens: PopupDescartar", cancelled);
        Assert.Contains(UserPage, cancelled);
        // Continuar and, below, Cerrar both leave the popup on the bare library page.
        Assert.Contains(AvatarPage, app.Do("tap Continuar"));

        app.Do("open https://elsewhere.example/");
        Assert.Contains(AvatarPage, app.Do("tap Cerrar"));

        var purchase = app.Do($"open {Site}/purchase-complete?order=7");
        Assert.Contains("popup PopupCompra:\n  text: ¡Bien hecho! La compra ha sido donde", purchase);
        // The purchase-complete page itself is never loaded: the app shows PopupCompra and loads
        // the library page instead.
        Assert.DoesNotContain("page loads: " + Site + "/purchase-complete", purchase);
        Assert.Contains("page loads: " + Site + "/home/biblioteca\n", purchase);
    }

    [Fact]
    public void WhitelistAcceptsItsSitesByHostAndPaymentPagesAnywhere()
    {
        using var app = new Session().WithEmail();

        // Accepted: another of the site's hosts, the shop, a cart-payment.aspx page on any host,
        // and about:blank.
        foreach (var page in new[] { "https://storefront-avatar-web.example/a", Shop + "b", "https://pay.example/cart-payment.aspx", "about:blank" })
            Assert.Contains("web: " + page + "\n", app.Do("open " + page));
        // Refused: the site over http, the site's address only in a query, and about:blank only as
        // a path, so the check is not a plain substring search of the address.
        foreach (var page in new[] { "http://avatar.storefront.example/", "https://elsewhere.example/?next=" + Site, "https://elsewhere.example/about:blank" })
            Assert.Contains("popup opens: PopupDescartar", app.Do("open " + page));
    }

    [Fact]
    public void PullToRefreshReloadsButNotOnDesignerOrFormPages()
    {
        using var app = new Session().WithEmail();
        // On the user page a refresh reloads it.
        Assert.Contains("page loads: " + Site + "/home/biblioteca/ana@example.com", app.Do("refresh"));

        foreach (var page in new[] { "/disenador/5", "/formulario/P1/A1" })
        {
            app.Do($"open {Site}{page}");
            // Designer and form pages of the avatar site refuse refresh.
            Assert.Contains("refresh: not allowed here", app.Do("refresh"));
        }

        app.Do("tab 1");
        app.Do($"open {Shop}cart-order.aspx");
        // A shop cart-order page refuses refresh too.
        Assert.Contains("refresh: not allowed here", app.Do("refresh"));
    }

    [Fact]
    public void ShopOpensTheInterfaceOnceForEachFormPair()
    {
        using var app = new Session().WithEmail();
        app.Do($"open {Site}/formulario/P12/A7");

        var first = app.Do("tab 1");
        // Visiting the shop after the form page opens the cart popup exactly once and loads the
        // interface page with the form's product and avatar.
        Assert.Single(Regex.Matches(first, "popup opens: PopupCarrito"));
        Assert.Contains($"web: {Shop}AppInterface.aspx?prod=P12&avatar=A7&email=ana%40example.com\n", first);

        app.Do("back");
        app.Do("tab 0");
        app.Do($"open {Site}/formulario/P12/A8");
        var second = app.Do("tab 1");
        // A new avatar for the same product counts as a new pair, so the popup opens again.
        Assert.Contains("popup opens: PopupCarrito", second);
        Assert.Contains($"web: {Shop}AppInterface.aspx?prod=P12&avatar=A8&email=ana%40example.com\n", second);

        app.Do("back");
        app.Do("tab 0");
        var again = app.Do("tab 1");
        // Returning with the same pair opens no popup and keeps the last interface address.
        Assert.DoesNotContain("popup", again);
        Assert.Contains("avatar=A8&email=ana%40example.com\n", again);
    }

    [Fact]
    public void ShopHandsMailLinksToTheDeviceAndOrderPagesHideTheCartPopup()
    {
        using var app = new Session().WithEmail();
        app.Do($"open {Site}/formulario/P12/A7");
        app.Do("tab 1");

        var mail = app.Do("open mailto:shop@example.com");
        // A mailto link goes to the device's browser hook and the web view loads nothing.
        Assert.Contains("browser: mailto:shop@example.com", mail);
        Assert.DoesNotContain("page loads", mail);

        // An order page in the shop closes the cart popup.
        Assert.Contains("popup closes: PopupCarrito", app.Do($"open {Shop}cart-order.aspx?id=3"));
    }

    [Fact]
    public void ShopRequestsTheAvatarAddressOnlyWhenComingFromTheAvatarTab()
    {
        using var app = new Session().WithEmail();
        app.Do("tab 1");
        app.Do("tab 0");
        app.Do($"open {Site}/formulario/P3/A3");
        app.Do("tab 2");

        // Here tab 1 is reached from About, not from the avatar tab, so the form pair opens no
        // cart popup.
        Assert.DoesNotContain("PopupCarrito", app.Do("tab 1"));
    }

    [Fact]
    public void BackGoesBackOnEachTab()
    {
        using var app = new Session().WithEmail();
        app.Do($"open {Site}/a");
        app.Do($"open {Site}/b");
        // The back command goes back within the avatar tab's own history.
        Assert.Contains("web: " + Site + "/a\n", app.Do("back"));

        app.Do("tab 1");
        app.Do($"open {Shop}p1");
        // The back tab on the shop goes back in the shop's history, here from p1 to the shop's
        // start page.
        Assert.Contains("web: " + Shop + "?email=ana%40example.com\n", app.Do("tab 3"));
        // With no shop history left, back returns to the avatar tab.
        Assert.Contains("tabs: Elementos visuales * |", app.Do("back"));

        app.Do("tab 2");
        // On About the back tab returns to the avatar tab.
        Assert.Contains("tabs: Elementos visuales * |", app.Do("tab 3"));
    }

    [Fact]
    public void AvatarBackFollowsTheLibraryAndSiteRules()
    {
        using var app = new Session().WithEmail();
        app.Do($"open {Site}/home/biblioteca/avatar-detalle/9");
        // Back from an avatar detail page returns to the user's library page.
        Assert.Contains(UserPage, app.Do("back"));

        app.Do("open https://storefront-avatar-web.example/editor");
        // Back from another of the site's hosts goes to the bare library page.
        Assert.Contains(AvatarPage, app.Do("back"));

        // On the bare library page the first back loads nothing and leaves the app open; the
        // second one closes it.
        Assert.DoesNotContain("page loads", app.Do("back"));
        Assert.False(app.IsClosed);
        app.Do("back");
        Assert.True(app.IsClosed);
    }
}
