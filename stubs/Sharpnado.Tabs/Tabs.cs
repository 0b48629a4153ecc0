// Stand-in for the Sharpnado.Tabs library: a tab bar whose selected index follows the view switcher, tab items
// with the properties that MainPage sets, a tab button, and views that are created the first time they are shown.
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;

[assembly: XmlnsDefinition("http://sharpnado.com", "Sharpnado.Tabs")]

namespace Sharpnado.Tabs
{
    public static class MauiAppBuilderExtensions
    {
        /// <summary>
        /// Returns the builder untouched and ignores loggerEnable, whereas the library's extension
        /// registers its tab handlers and sets up its logger here.
        /// </summary>
        public static MauiAppBuilder UseSharpnadoTabs(this MauiAppBuilder builder, bool loggerEnable) => builder;
    }

    public enum TabType
    {
        Fixed,
        Scrollable,
    }

    public enum IconOptions
    {
        IconOnly,
        TopIcon,
        LeadingIcon,
        TextOnly,
    }

    public class TapCommand : ICommand
    {
        readonly Action<object> execute;

        public TapCommand(Action<object> execute) => this.execute = execute;

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => execute(parameter);
    }

    public abstract class TabItem : ContentView
    {
        public static readonly BindableProperty SelectedTabColorProperty = BindableProperty.Create(nameof(SelectedTabColor), typeof(Color), typeof(TabItem));
        public static readonly BindableProperty UnselectedLabelColorProperty = BindableProperty.Create(nameof(UnselectedLabelColor), typeof(Color), typeof(TabItem));
        public static readonly BindableProperty LabelSizeProperty = BindableProperty.Create(nameof(LabelSize), typeof(double), typeof(TabItem), 14d);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(TabItem));

        public Color SelectedTabColor { get => (Color)GetValue(SelectedTabColorProperty); set => SetValue(SelectedTabColorProperty, value); }
        public Color UnselectedLabelColor { get => (Color)GetValue(UnselectedLabelColorProperty); set => SetValue(UnselectedLabelColorProperty, value); }
        public double LabelSize { get => (double)GetValue(LabelSizeProperty); set => SetValue(LabelSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }

        public string Label { get; set; }
        public ImageSource IconImageSource { get; set; }
        public IconOptions IconOptions { get; set; }
        public double IconTextSpacing { get; set; }
        public bool IsSelectable { get; set; } = true;
    }

    public class BottomTabItem : TabItem
    {
    }

    public class MaterialUnderlinedTabItem : TabItem
    {
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(MaterialUnderlinedTabItem), 24d);
        public static readonly BindableProperty DisabledLabelColorProperty = BindableProperty.Create(nameof(DisabledLabelColor), typeof(Color), typeof(MaterialUnderlinedTabItem));
        public static readonly BindableProperty UnderlineAllTabProperty = BindableProperty.Create(nameof(UnderlineAllTab), typeof(bool), typeof(MaterialUnderlinedTabItem), false);

        public double IconSize { get => (double)GetValue(IconSizeProperty); set => SetValue(IconSizeProperty, value); }
        public Color DisabledLabelColor { get => (Color)GetValue(DisabledLabelColorProperty); set => SetValue(DisabledLabelColorProperty, value); }
        public bool UnderlineAllTab { get => (bool)GetValue(UnderlineAllTabProperty); set => SetValue(UnderlineAllTabProperty, value); }
    }

    // A button in the tab bar: a tap runs TapCommand; it selects no tab.
    public class TabButton : TabItem
    {
        public static readonly BindableProperty ButtonPaddingProperty = BindableProperty.Create(nameof(ButtonPadding), typeof(Thickness), typeof(TabButton), Thickness.Zero);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(int), typeof(TabButton), 0);

        public Thickness ButtonPadding { get => (Thickness)GetValue(ButtonPaddingProperty); set => SetValue(ButtonPaddingProperty, value); }
        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }

        public ICommand TapCommand { get; set; }
    }

    public class TabHostView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabHostView), 0, BindingMode.TwoWay,
            propertyChanged: (host, before, after) => ((TabHostView)host).SelectedTabIndexChanged?.Invoke(host, new SelectedPositionChangedEventArgs((int)after)));

        readonly HorizontalStackLayout bar = new();

        public TabHostView()
        {
            Content = bar;
            Tabs.CollectionChanged += (s, e) =>
            {
                foreach (TabItem tab in e.NewItems ?? Array.Empty<TabItem>()) bar.Add(tab);
            };
        }

        public ObservableCollection<TabItem> Tabs { get; } = new();

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public bool IsSegmented { get; set; }
        /// <summary>
        /// IsSegmented, Orientation, SegmentedOutlineColor and TabType are only stored here: the
        /// bar is always a horizontal stack, whereas the library lays tabs out and draws segments
        /// by these.
        /// </summary>
        public StackOrientation Orientation { get; set; }
        public Color SegmentedOutlineColor { get; set; }
        public TabType TabType { get; set; }

        public event EventHandler<SelectedPositionChangedEventArgs> SelectedTabIndexChanged;

        // A tap on the tab at this position: a selectable tab is selected (tapping the selected one tells it again).
        public void Tap(int position)
        {
            var tab = Tabs[position];
            if (tab is TabButton button) button.TapCommand?.Execute(null);
            else if (!tab.IsSelectable) return;
            else if (SelectedIndex == position) SelectedTabIndexChanged?.Invoke(this, new SelectedPositionChangedEventArgs(position));
            else SelectedIndex = position;
        }
    }

    // Shows the child at SelectedIndex and hides the others.
    public class ViewSwitcher : Grid
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(ViewSwitcher), 0,
            propertyChanged: (switcher, before, after) => ((ViewSwitcher)switcher).ShowSelected());

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public bool Animate { get; set; }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            ShowSelected();
        }

        void ShowSelected()
        {
            for (var i = 0; i < Children.Count; i++)
            {
                ((View)Children[i]).IsVisible = i == SelectedIndex;
                if (i == SelectedIndex) (Children[i] as IDelayedView)?.Show();
            }
        }
    }

    interface IDelayedView
    {
        void Show();
    }

    // Creates its view the first time it is shown.
    public class DelayedView<TView> : ContentView, IDelayedView where TView : View, new()
    {
        public Color AccentColor { get; set; }
        public bool Animate { get; set; }
        public bool UseActivityIndicator { get; set; }

        /// <summary>
        /// Builds the view at once on its first show and ignores AccentColor, Animate and
        /// UseActivityIndicator, whereas the library's DelayedView builds it after a short delay
        /// and can show an activity indicator meanwhile.
        /// </summary>
        void IDelayedView.Show() => Content ??= new TView();
    }
}
