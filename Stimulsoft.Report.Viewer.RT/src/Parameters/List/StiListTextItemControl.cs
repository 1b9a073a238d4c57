using System;
using System.Globalization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Report.Dictionary;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Report.Viewer.RT.Parameters.List
{
    /// <summary>
    /// One row in a list of parameter values other than booleans: a box with the value as text and
    /// a button that removes the row.
    /// </summary>
    internal sealed class StiListTextItemControl : UserControl, IStiListItemControl
    {
        #region Fields
        private readonly TextBox _textBox;
        private readonly ButtonListInfo _btInfo;
        #endregion

        #region Properties
        public object Value
        {
            get { return _textBox.Text; }
        }
        #endregion

        #region Events
        private void BtRemoveClick(object sender, RoutedEventArgs e)
        {
            _btInfo.ButtonXControl.RemoveItem(this);
        }
        #endregion

        /// <summary>
        /// The box starts with the info item's key in the current culture, or empty without an item.
        /// </summary>
        public StiListTextItemControl(ButtonListInfo btInfo, StiDialogInfoItem infoItem)
        {
            _btInfo = btInfo;
            Margin = new Thickness(0, 2, 0, 2);

            _textBox = new TextBox { Width = 200, Text = infoItem == null ? string.Empty : Convert.ToString(infoItem.KeyObject, CultureInfo.CurrentCulture) };
            var btRemove = new Button
            {
                Margin = new Thickness(3, 0, 0, 0),
                Content = new TextBlock { FontFamily = new FontFamily("Segoe UI Symbol"), FontSize = 15, Text = "\uE0D9", Margin = new Thickness(-8, 0, -8, 0) },
                Style = StiStoreColors.DialogButtonStyle
            };
            btRemove.Click += BtRemoveClick;

            Content = new StackPanel { Orientation = Orientation.Horizontal, Children = { _textBox, btRemove } };
        }
    }
}
