/*
 * Shows the settings panel: app version and build, the stored user email, and a flag image marking
 * the active language. It reaches the rest of the app through string-token messages, forwarding
 * the "BackButtonAbout" signal as "GoToIndex" and asking for popups with "ShowPopup". Picking a
 * language clears every messenger registration, switches the culture through the IIdioma service,
 * and rebuilds the whole shell.
 */
using AvataresMaui.Models;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Storage;
using AvataresMaui.Services;
namespace AvataresMaui.Views;

public partial class ConfigView : ContentView
{
    private readonly IIdioma _idioma;
    public ConfigView()
	{
		InitializeComponent();
        _idioma = ServiceHelper.GetService<IIdioma>();
        // Shown as version and build joined by a hyphen, for example "1.2-15".
        labelCurrentVersion.Text = AppInfo.Current.VersionString + "-" + AppInfo.Current.BuildString;
        labelUserEmail.Text =  GetUserEmail();
        SetFlagLanguage();

		// Clears anything this instance already registered, so the back-button handler below is
		// the only one it holds.
		WeakReferenceMessenger.Default.UnregisterAll(this);
		WeakReferenceMessenger.Default.Register<string, string>(this, "BackButtonAbout", (r, d) =>
		{
			BackButtonPressed();
		});

    }

    private void SendEmail(object sender, EventArgs e)
    {
        if (Email.Default.IsComposeSupported)
        {
            TranslateExtension translateExtension = new TranslateExtension();
            // The recipient address comes from the translation resource under the "Email" key, not
            // from a constant.
            string emailSubmit = translateExtension.GetValue("Email");
            var message = new EmailMessage
            {
                Subject = "",
                Body = "",
                BodyFormat = EmailBodyFormat.PlainText,
                To = new List<string> { emailSubmit }
            };

            // The compose task is not awaited, so the handler returns before the mail app opens.
            Email.Default.ComposeAsync(message);
        }
    }

    private void btnLangEn(object sender, EventArgs e)
    {
         ChangeCulture("en-US");   
    }

    private void btnLangEs(object sender, EventArgs e)
    {
         ChangeCulture("es-ES");   
    }

    private void btnLangFr(object sender, EventArgs e)
    {
         ChangeCulture("fr-FR");   
    }

    private void btnLangDe(object sender, EventArgs e)
    {
         ChangeCulture("de-DE");   
    }

    private void btnLangIt(object sender, EventArgs e)
    {
        ChangeCulture("it-IT");
    }

    private void btnLangPl(object sender, EventArgs e)
    {
        ChangeCulture("pl-PL");
    }

    private void ChangeCulture( string lang)
    {
        // Reset drops every recipient app-wide, not just this view, before the new shell registers
        // its own handlers.
        WeakReferenceMessenger.Default.Reset();
        _idioma.ChangeCulture(lang);
        // A new AppShell makes every page rebuild with the new culture.
        Application.Current.MainPage = new AppShell();
    }

    private void EditEmail (object sender, EventArgs e)
    {
        // The payload tells the "ShowPopup" listener which popup to show; DeleteAccount sends
        // "account" instead.
        WeakReferenceMessenger.Default.Send<string, string>("email", "ShowPopup");
    }

    private void DeleteAccount(object sender, EventArgs e)
    {
        WeakReferenceMessenger.Default.Send<string, string>("account", "ShowPopup");
    }

    private  string GetUserEmail()
    {
        // Gives an empty string when no email has been stored.
        return Preferences.Get("email","");
    }

    protected void BackButtonPressed()
    {
        WeakReferenceMessenger.Default.Send<string, string>("data", "GoToIndex");
    }

    private void SetFlagLanguage()
    {
        var language = _idioma.GetLanguage();
        switch(language)
        {
            case "es-ES":
                imgEs.Source = "es.png";
                break;
            case "fr-FR":
                imgFr.Source = "fr.png";
                break;
            case "de-DE":
                imgDe.Source = "de.png";
                break;
            case "it-IT":
                imgIt.Source = "it.png";
                break;
            case "pl-PL":
                imgPl.Source = "pl.png";
                break;
            default:
                // Only the active language's image is assigned; any language not matched above
                // shows the British flag.
                imgEn.Source = "gb.png";
                break;
        }
    }
}
