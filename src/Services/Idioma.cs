/*
 * Keeps the app's interface language in preferences and applies it to the running app. The
 * constructor reads the saved language, or derives one from the device culture, and applies it at
 * once. ChangeCulture stores the culture name, then sets the current-thread and default-thread
 * cultures and the culture on the resource class.
 */
using System;
using System.Globalization;
using System.Threading;
using Microsoft.Maui.Storage;


namespace AvataresMaui.Services
{
    public class Idioma : IIdioma
    {
        public Idioma()
        {
            // On first run this also saves the derived default, so later GetLanguage calls return
            // the stored value instead of reading the device culture again.
            ChangeCulture(GetLanguage());
        }

        public void ChangeCulture(string lang)
        {

            Preferences.Set("lang", lang);
            var cultureInfo = new CultureInfo(lang, false);
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // The default-thread cultures cover threads created later, while the two lines above
            // change only the calling thread.
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            Resources.Languages.Lang.Culture = cultureInfo;
        }

        public string GetLanguage()
        {

            var lang = Preferences.Get("lang", "");
           
            // An empty string means no language has been saved yet.
            if (lang == "")
            {
                // Example: a device culture of fr-CA gives "fr", which maps to fr-FR, while an
                // unlisted language such as "en" falls through to es-ES.
                lang = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

                switch (lang.ToLower())
                {
                    case "es":
                        lang = "es-ES";
                        break;
                    case "fr":
                        lang = "fr-FR";
                        break;
                    case "de":
                        lang = "de-DE";
                        break;
                    case "it":
                        lang = "it-IT";
                        break;
                    case "pl":
                        lang = "pl-PL";
                        break;
                    default:
                        lang = "es-ES";
                        break;
                }

            }
            
            return lang;
        }
    }
}
