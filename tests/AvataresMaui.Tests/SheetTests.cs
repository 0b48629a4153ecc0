using System.Text.RegularExpressions;

namespace AvataresMaui.Tests;

public class SheetTests : IClassFixture<Storefront>
{
    readonly Storefront storefront;

    public SheetTests(Storefront storefront) => this.storefront = storefront;

    [Fact]
    public void DownloadLinkSavesTheAvatarFetchedOverHttpsAfterClosingItsPopup()
    {
        using var app = new Session().WithEmail();

        var screen = app.Do($"open {storefront.Address}/imagedownload/cat");

        var saved = Path.Combine(app.Data, "Download", "cat.jpg");
        Assert.Contains("popup opens: PopupDescargar\npopup closes: PopupDescargar\nsaved file: " + saved, screen);
        Assert.Equal(File.ReadAllBytes(storefront.Image), File.ReadAllBytes(saved));
        Assert.Contains("web: https://avatar.storefront.example/home/biblioteca/ana@example.com", screen);
    }

    [Fact]
    public void ShareLinkOpensTheShareSheetWithTheAvatarThenHidesItsPopup()
    {
        using var app = new Session().WithEmail();

        var screen = app.Do($"open {storefront.Address}/imageshare/cat");

        var shared = Regex.Match(screen, "popup opens: PopupShare\nshare sheet: cat - https://avatar.partnerstore.example/: file (.*)\npopup closes: PopupShare\n");
        Assert.True(shared.Success, screen);
        Assert.Equal(File.ReadAllBytes(storefront.Image), File.ReadAllBytes(shared.Groups[1].Value));
    }

    [Fact]
    public void ContactComposesAMailToTheEmailText()
    {
        using var app = new Session().WithEmail();
        app.Do("tab 2");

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

        Assert.Contains("file input of https://avatar.storefront.example/home/biblioteca/ana@example.com: nothing", app.Do("cancel"));
    }
}
