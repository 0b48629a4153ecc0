/*
 * Contract for changing the app culture and reading its name.
 */
namespace AvataresMaui.Services
{
    public interface IIdioma
    {
        public void ChangeCulture(string lang);
        public string GetLanguage();
    }
}
