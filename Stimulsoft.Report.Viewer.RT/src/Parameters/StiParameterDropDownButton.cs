/*
 * Shows a parameter's offered values or ranges in a flyout list opened from a symbol button. A
 * click on a list item closes the flyout and passes the clicked item to ItemChanged subscribers,
 * wrapped in StiParameterInfoValueEventArgs. The owner must set ListValues or ListRanges and
 * subscribe to ItemChanged.
 */
using System.Collections.Generic;
using Stimulsoft.Helper.RT;
using Stimulsoft.Report.Viewer.RT.Parameters.Range;
using Stimulsoft.Report.Viewer.RT.Parameters.Value;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Report.Viewer.RT.Parameters
{
    /// <summary>
    /// A button that drops down a list of the items offered for a parameter (values or ranges,
    /// shown by their text) and raises ItemChanged with the item picked.
    /// </summary>
    internal sealed class StiParameterDropDownButton : UserControl
    {
        #region Fields
        private readonly ListView _listView;
        private readonly Flyout _flyout;
        #endregion

        #region Properties
        /// <summary>
        /// Both setters write the same ItemsSource, so whichever of ListValues or ListRanges is set
        /// last decides what the list shows. Neither can be read back.
        /// </summary>
        public List<StiDialogInfoValue> ListValues
        {
            set { _listView.ItemsSource = value; }
        }

        public List<StiDialogInfoRange> ListRanges
        {
            set { _listView.ItemsSource = value; }
        }
        #endregion

        public event StiParameterInfoValueEventHandlers ItemChanged;

        #region Handlers
        private void ListViewItemClick(object sender, ItemClickEventArgs e)
        {
            _flyout.Hide();
            // The flyout is hidden first. With no subscriber, a click only closes it.
            ItemChanged?.Invoke(this, new StiParameterInfoValueEventArgs(e.ClickedItem));
        }
        #endregion

        public StiParameterDropDownButton()
        {
            // Item clicks are enabled and selection is off, so every click raises ItemClick (even
            // a second click on the same item) and nothing stays selected.
            _listView = new ListView { IsItemClickEnabled = true, SelectionMode = ListViewSelectionMode.None, MaxHeight = 300 };
            _listView.ItemClick += ListViewItemClick;
            _flyout = new Flyout { Content = _listView };

            Content = new Button
            {
                Content = new TextBlock { FontFamily = new FontFamily("Segoe UI Symbol"), FontSize = 15, Text = "\uE011" },
                Style = StiStoreColors.DialogButtonStyle,
                Flyout = _flyout
            };
        }
    }
}
