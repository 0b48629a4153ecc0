/*
 * Drives the About tab (tab 2) through a Session and checks substrings of the screen text each
 * command returns. Tapping a flag switches the tab labels' language, and the choice is stored in
 * the data folder, so a restart through Start keeps it. An unmapped device language starts in
 * Spanish. Texts a language lacks come out in English. Deleting the account clears the e-mail so
 * its popup returns. Version and build are shown, and LocalizeExtension resolves keys with the
 * app's localizer.
 */
using AvataresMaui.Models;

namespace AvataresMaui.Tests;

public class AboutTests
{
    [Fact]
    public void FlagSwitchesTheLanguageAndKeepsIt()
    {
        using var app = new Session().WithEmail();
        app.Do("tab 2");

        var german = app.Do("tap imgDe");
        // The asterisk marks the selected tab, so after the flag tap the avatar tab (0) is shown,
        // not About.
        Assert.Contains("tabs: Visuelle Elemente * | Laden Sie deine Auswahl in den Warenkorb | Info | back", german);
        var about = app.Do("tab 2");
        // The chosen language's flag shows its plain image, while the others show their _bn
        // variant.
        Assert.Contains("image button imgDe: de.png", about);
        Assert.Contains("image button imgEs: es_bn.png", about);

        // Start reuses the same data folder, so German labels here prove the choice was stored
        // rather than held in memory.
        Assert.Contains("tabs: Visuelle Elemente *", app.Start());
    }

    [Fact]
    public void UnmappedDeviceLanguageStartsInSpanishAndAStoredOneWins()
    {
        using var app = new Session("en-US");
        // The en-US device culture has no mapping, so the labels come out in Spanish.
        Assert.Contains("tabs: Elementos visuales *", app.Do("show"));

        app.WithEmail().Do("tab 2");
        app.Do("tap imgPl");
        // The Polish flag gives these labels, and the restart below keeps them even though the
        // device culture is en-US.
        Assert.Contains("tabs: Create an avatar * | avatars shop | About | back", app.Do("show"));
        Assert.Contains("tabs: Create an avatar *", app.Start());
    }

    [Fact]
    public void EnglishFlagAndTextsForEnglishAndAnyOtherCode()
    {
        using var app = new Session().WithEmail();
        app.Do("tab 2");
        app.Do("tap imgEn");

        var english = app.Do("tab 2");
        // Unlike the German case, About stays selected (Info *) once tab 2 is tapped after the
        // flag.
        Assert.Contains("tabs: Visual elements | add form your avatar to your shopping cart | Info * | back", english);
        Assert.Contains("image button imgEn: gb.png", english);
        Assert.Contains("image button imgEs: es_bn.png", english);
    }

    [Fact]
    public void TextsMissingInALanguageComeFromEnglish()
    {
        using var app = new Session().WithEmail();
        app.Do("tab 2");

        var french = app.Do("tap imgFr");
        Assert.Contains("web: https://avatar.storefront.example/home/biblioteca/ana@example.com\n", french);
        // By the test's name, the logo and "language" text are English texts standing in for ones
        // French lacks.
        Assert.Contains("  image: logo.png\n  text: language\n", app.Do("tab 2"));
    }

    [Fact]
    public void DeleteAccountAsksAndClearsTheEmail()
    {
        using var app = new Session().WithEmail();
        app.Do("tab 2");

        Assert.Contains("popup PopupCuenta:\n  text: ¿Estás seguro de que quieres borrar esta imagen?", app.Do("tap eliminar"));
        app.Do("tap Cerrar");
        // Cerrar dismisses the confirmation without deleting anything, so the stored e-mail still
        // labels the button.
        Assert.Contains("button labelUserEmail: ana@example.com", app.Do("show"));

        app.Do("tap eliminar");
        var deleted = app.Do("tap Borrar");
        // Borrar clears the e-mail, so the e-mail popup opens again, this time without btnCerrar,
        // so it cannot be dismissed without an address.
        Assert.Contains("popup PopupEmail:", deleted);
        Assert.DoesNotContain("btnCerrar", deleted);
        // The cleared e-mail stays cleared across a restart, so the popup opens at start.
        Assert.Contains("popup opens: PopupEmail", app.Start());
    }

    [Fact]
    public void AboutShowsVersionAndBuild()
    {
        using var app = new Session().WithEmail();

        // The version label is followed on the next line by version and build joined by a dash.
        Assert.Contains("  text: Versión actual: ({0})\n  text: 1.0-1\n", app.Do("tab 2"));
    }

    [Fact]
    public void LocalizeExtensionGivesTheTextThroughTheAppsLocalizer()
    {
        using var app = new Session();

        // The Session only starts the app, whose localizer the extension uses; a null service
        // provider shows ProvideValue needs none.
        Assert.Equal("Close", new LocalizeExtension { Key = "ButtonClose" }.ProvideValue(null));
        Assert.Equal("Save", new LocalizeExtension().GetValue("ButtonSave"));
    }
}
