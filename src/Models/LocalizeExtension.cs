/*
 * Markup extension that turns its Key into localized text through an IStringLocalizer for Lang,
 * taken from the app's service container when the extension is constructed.
 */
using Microsoft.Extensions.Localization;

namespace AvataresMaui.Models
{
    [ContentProperty(nameof(Key))]
    public class LocalizeExtension : IMarkupExtension
    {
        IStringLocalizer<Resources.Languages.Lang> _localizer;

        public string Key { get; set; } = string.Empty;

        public LocalizeExtension() 
        {
            // Each new instance resolves the localizer again from the container.
            _localizer = ServiceHelper.GetService<IStringLocalizer<Resources.Languages.Lang>>();
        }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            string translation = _localizer[Key];
            return translation;
        }

        public string GetValue(string keyval)
        {
            string result = _localizer[keyval];
            return result;
        }
    }
}
