/*
 * Shell page whose constructor only loads its companion XAML markup.
 */
namespace AvataresMaui;

public partial class AppShell : Shell
{
    public AppShell()
    {
		InitializeComponent();
    }

}
