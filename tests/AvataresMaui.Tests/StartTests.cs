/*
 * Checks start-up: tab labels follow the device culture, the e-mail popup blocks until a valid
 * address is stored in preferences.json, and once one is stored a restart goes straight to that
 * user's avatar page. It also checks that the popup reopened from About, with its close button,
 * can be dismissed without changing the stored address.
 */
namespace AvataresMaui.Tests;

public class StartTests
{
    const string AvatarPage = "web: https://avatar.storefront.example/home/biblioteca/ana@example.com";

    [Fact]
    public void StartShowsTheTabsInTheDeviceLanguageAndTheStoredUsersAvatarPage()
    {
        using var app = new Session("de-DE");
        app.Do("type txtEmail ana@example.com");
        // With a German device culture the save button is labelled Sparen, so this taps it to
        // store the e-mail.
        app.Do("tap Sparen");

        var screen = app.Start();

        Assert.Contains("tabs: Visuelle Elemente * | Laden Sie deine Auswahl in den Warenkorb | Info | back", screen);
        Assert.Contains(AvatarPage, screen);
        // Once an e-mail is stored, no popup opens at start.
        Assert.DoesNotContain("popup", screen);
    }

    [Fact]
    public void EmailIsAskedAtStartAndStoredOnlyWhenValid()
    {
        using var app = new Session();
        Assert.Contains("popup PopupEmail:", app.Do("show"));
        Assert.DoesNotContain("btnCerrar", app.Do("show"));

        app.Do("type txtEmail nobody");
        var refused = app.Do("tap Guardar");
        Assert.Contains("toast: formato de correo electrónico es incorrecto", refused);
        // A refused address leaves preferences.json without an email entry.
        Assert.DoesNotContain("email", File.ReadAllText(Path.Combine(app.Data, "preferences.json")));

        app.Do("type txtEmail ana@example.com");
        var saved = app.Do("tap Guardar");
        Assert.Contains("toast: Tu email ha sido actualizado con Exito", saved);
        Assert.DoesNotContain("popup PopupEmail", saved);
        Assert.Contains(AvatarPage, saved);

        // The valid address persists, so a restart opens no popup.
        Assert.DoesNotContain("popup", app.Start());
    }

    [Fact]
    public void AboutsEmailButtonOpensTheFilledPopupWhoseCloseChangesNothing()
    {
        using var app = new Session().WithEmail();
        app.Do("tab 2");

        var popup = app.Do("tap labelUserEmail");
        Assert.Contains("entry txtEmail: ana@example.com", popup);
        Assert.Contains("button btnCerrar: Cerrar", popup);

        app.Do("type txtEmail bob@example.com");
        Assert.DoesNotContain("popup PopupEmail", app.Do("tap Cerrar"));
        // The typed address was dropped by Cerrar, so after restart the page still carries ana's
        // e-mail.
        Assert.Contains(AvatarPage, app.Start());
    }
}
