/*
 * Popup that asks for the user's email and keeps it in Preferences under "email". When no email is
 * saved, the close button is hidden so the user can only leave by saving one. A valid save sends
 * "EnableTabs", stores the address, resets the messenger and installs a new AppShell before
 * closing.
 */
using AvataresMaui.Models;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Maui.Views;
using System.ComponentModel.DataAnnotations;

namespace AvataresMaui.Popups;

public partial class PopupEmail : Popup
{
    public PopupEmail()
	{
		InitializeComponent();
        CheckEmail();
	}

	private void CheckEmail()
	{
        string email = Preferences.Get("email", "");

        // The empty default marks a first run, so the user cannot dismiss the popup without saving
        // an email.
        if (email.Length == 0)
        {
            btnCerrar.IsVisible = false;
        }
        else
        {
            txtEmail.Text = email;
        }        
	}

	private void GuardarEmail(object sender, EventArgs e)
	{
        TranslateExtension translate = new TranslateExtension();

		CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        // Null entry text becomes an empty string before it is validated.
        var text = txtEmail.Text != null ? txtEmail.Text.Trim() : "";

		if (validMail(text))
		{
			WeakReferenceMessenger.Default.Send("event", "EnableTabs");

            Toast.Make(translate.GetValue("EmailUpdated"), CommunityToolkit.Maui.Core.ToastDuration.Short, 14).Show(cancellationTokenSource.Token);

			Preferences.Set("email", text);

            // Reset unregisters every recipient of the default messenger, so old handlers do not
            // carry over into the new AppShell.
            WeakReferenceMessenger.Default.Reset();
			Application.Current.MainPage = new AppShell();

            Close();
		}
		else
		{
            Toast.Make(translate.GetValue("EmailFormat"), CommunityToolkit.Maui.Core.ToastDuration.Short, 14).Show(cancellationTokenSource.Token);
        }

	}

	private void CerrarPop(object sender, EventArgs e)
	{
		WeakReferenceMessenger.Default.Send("event", "EnableTabs");
		Close();
	}

	private bool validMail(string address)
	{
		if (new EmailAddressAttribute().IsValid(address))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
