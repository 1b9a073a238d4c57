// Stand-in for the vendor's ribbon drop-down button: a toggle button showing its header; checked, it opens
// its content in a drop-down below it and raises Opened; closing the drop-down unchecks it. While it is open
// the button takes no clicks, so the press that closes it does not check it again.
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Stimulsoft.Report.Wpf
{
    [ContentProperty(nameof(DropDownContent))]
    public class RibbonTabControlDropDownButton2016 : ToggleButton
    {
        public static readonly RoutedEvent OpenedEvent =
            EventManager.RegisterRoutedEvent(nameof(Opened), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RibbonTabControlDropDownButton2016));

        readonly Popup popup = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };

        public RibbonTabControlDropDownButton2016()
        {
            popup.PlacementTarget = this;
            popup.Opened += (sender, e) => IsHitTestVisible = false;
            popup.Closed += (sender, e) => { IsChecked = false; IsHitTestVisible = true; };
        }

        public event RoutedEventHandler Opened
        {
            add => AddHandler(OpenedEvent, value);
            remove => RemoveHandler(OpenedEvent, value);
        }

        public object Header
        {
            get => Content;
            set => Content = value;
        }

        public UIElement DropDownContent
        {
            get => popup.Child;
            set => popup.Child = value;
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            popup.IsOpen = true;
            RaiseEvent(new RoutedEventArgs(OpenedEvent, this));
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            popup.IsOpen = false;
        }
    }
}
