using System.Text.RegularExpressions;

namespace AvataresMaui.Tests;

public class SheetTests : IClassFixture<Storefront>
{
    readonly Storefront storefront;

    public SheetTests(Storefront storefront) => this.storefront = storefront;

    [Fact]
    public void DownloadLinkSavesTheAvatarFetchedOverHttpsAfterClosingItsPopup()
    {
        var screen = Open($"{storefront.Address}/imagedownload/Cat", out var data);

        var saved = Path.Combine(data, "Download", "Cat.jpg");
        // The popup opens and closes before the save, and the file lands in the data folder's
        // Download subfolder under the avatar's name.
        Assert.Contains("popup opens: PopupDescargar\npopup closes: PopupDescargar\nsaved file: " + saved, screen);
        Assert.Equal(File.ReadAllBytes(storefront.Image), File.ReadAllBytes(saved));
        Assert.Contains("web: https://avatar.storefront.example/home/biblioteca/ana@example.com", screen);

        // For an avatar the site doesn't have, the popup still opens and closes, and the tabs
        // follow directly with no saved-file line.
        Assert.Contains("popup opens: PopupDescargar\npopup closes: PopupDescargar\ntabs:", Open($"{storefront.Address}/imagedownload/nobody", out _));
    }

    [Fact]
    public void ShareLinkOpensTheShareSheetWithTheAvatarThenHidesItsPopup()
    {
        var screen = Open($"{storefront.Address}/imageshare/Cat", out _);

        // The share sheet gets the avatar name, the shop address and a local file; the group
        // captures that file's path so its bytes can be compared with the served image.
        var shared = Regex.Match(screen, "popup opens: PopupShare\nshare sheet: Cat - https://avatar.partnerstore.example/: file (.*)\npopup closes: PopupShare\n");
        Assert.True(shared.Success, screen);
        Assert.Equal(File.ReadAllBytes(storefront.Image), File.ReadAllBytes(shared.Groups[1].Value));

        // A missing avatar still opens and closes the popup but reaches no share sheet.
        Assert.Contains("popup opens: PopupShare\npopup closes: PopupShare\ntabs:", Open($"{storefront.Address}/imageshare/nobody", out _));
    }

    // A new user stores an e-mail, then the avatar page follows the link; gives what happened from the link on.
    string Open(string link, out string data)
    {
        // A fresh data folder has no stored e-mail, so these first two commands answer the start
        // popup before the link is opened.
        var output = storefront.Run(out data, "type txtEmail ana@example.com", "tap Guardar", "open " + link);
        // Cuts away the output of the e-mail steps; if "> open" were absent, IndexOf would give -1
        // and the range would throw.
        return output[output.IndexOf("> open")..];
    }

    [Fact]
    public void ContactComposesAMailToTheEmailText()
    {
        using var app = new Session().WithEmail();
        app.Do("tab 2");

        // The contact image composes a mail addressed from the Email text, with empty subject and
        // body.
        Assert.Contains("mail to Email: subject \"\", body \"\"", app.Do("tap imgEmail"));
    }

    [Fact]
    public void FileInputGetsThePickedImageThroughMainActivity()
    {
        using var app = new Session().WithEmail();

        Assert.Contains("file chooser: Choose Image (image/*)", app.Do("upload"));
        var answer = app.Do("pick " + storefront.Image);

        Assert.Contains("file input of https://avatar.storefront.example/home/biblioteca/ana@example.com: file://" + storefront.Image, answer);
    }

    [Fact]
    public void CancelledChooserGivesThePageNothing()
    {
        using var app = new Session().WithEmail();
        app.Do("upload");

        // Cancelling the chooser still answers the page's file input, with nothing.
        Assert.Contains("file input of https://avatar.storefront.example/home/biblioteca/ana@example.com: nothing", app.Do("cancel"));
    }
}
