/*
 * Markup extension that turns its Key into translated text from compiled resource tables, falling
 * back to English. The constructor asks the IIdioma service for the current culture name and picks
 * the matching table. ProvideValue and GetValue both search that table first and then the English
 * one.
 */
using System.Resources;
using System.Windows.Input;

namespace AvataresMaui.Models
{
    [ContentProperty(nameof(Key))]
    public class TranslateExtension : IMarkupExtension
    {
        ResourceManager _resourceEn;
        ResourceManager _resourceLang;
        Services.IIdioma _idioma;

        public string Key { get; set; } = string.Empty;

        public TranslateExtension()
        {
            // define resource id ingles
            _idioma = ServiceHelper.GetService<Services.IIdioma>();
            _resourceEn = new ResourceManager( typeof(Resources.Languages.Lang));
            // Only these five culture names get their own table; any other value, such as "en-US",
            // falls to the default and both lookups use the English table.
            switch (_idioma.GetLanguage())
            {
                case "es-ES":
                    _resourceLang = new ResourceManager(typeof(Resources.Languages.LangES));
                    break;
                case "fr-FR":
                    _resourceLang = new ResourceManager(typeof(Resources.Languages.LangFR));
                    break;
                case "de-DE":
                    _resourceLang = new ResourceManager(typeof(Resources.Languages.LangDE));
                    break;
                case "it-IT":
                    _resourceLang = new ResourceManager(typeof(Resources.Languages.LangIT));
                    break;
                case "pl-PL":
                    _resourceLang = new ResourceManager(typeof(Resources.Languages.LangPL));
                    break;
                default: // ingles
                    _resourceLang = new ResourceManager(typeof(Resources.Languages.Lang));
                    break;
            }
        }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            string translation = _resourceLang.GetString(Key); 
            // A missing (null) or empty entry counts as untranslated, so a key absent from LangFR
            // but present in Lang still yields the English text.
            if (translation == null || translation.Length == 0)
            {
                translation = _resourceEn.GetString(Key);    // ingles
            }
            return translation;
        }

        /// <summary>
        /// Same two-step lookup as ProvideValue, for callers that pass the key directly.
        /// </summary>
        public string GetValue(string keyval)
        {
            string result = _resourceLang.GetString(keyval);
            if (result == null || result.Length == 0)
            {
                result = _resourceEn.GetString(keyval);    // ingles
            }
            return result;
        }
    }
}
