/*
 * Lets the user type or pick a TimeSpan report variable value using a text box, a drop-down of
 * key/display pairs and a "not assigned" check box. The constructor builds the drop-down from the
 * viewer's data-column rows for the variable name, or else from its TimeSpan dialog items. It then
 * sets the check box visibility and the initial text from the variable. A pick writes the key's
 * text into the box instead of storing it, so Value always parses the box unless the shown check
 * box is ticked.
 */
using System;
using System.Collections.Generic;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Viewer.RT.Helpers;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Helper.RT.Helpers;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Base.RT.Extensions;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Value
{
    internal sealed class StiValueTimeSpanItemControl : UserControl, IStiValueItemControl
    {
        #region Fields
        /// <summary>
        /// Kept so RequestFromUserType can test the declared type.
        /// </summary>
        private readonly StiVariable _variable;
        private TextBox _textBox;
        private StiParameterDropDownButton _dropDownButton;
        private CheckBox _checkBoxNotAssigned;
        #endregion

        #region IStiValueItemControl
        public object Value
        {
            get
            {
                // A ticked box counts only while it is visible, and an indeterminate state is
                // treated as not ticked.
                if (_checkBoxNotAssigned.Visibility == Visibility.Visible 
                    && (_checkBoxNotAssigned.IsChecked.HasValue 
                    && _checkBoxNotAssigned.IsChecked.Value)) 
                    return null;

                TimeSpan result;
                // The result of TryParse is ignored. Text that does not parse, including an empty
                // box, leaves result at TimeSpan.Zero, so Value returns zero rather than null. For
                // example, "1:30" gives 01:30:00.
                TimeSpan.TryParse(this._textBox.Text, out result);
                return result;
            }
        }

        public StiRequestFromUserType RequestFromUserType
        {
            // Any type other than TimeSpan itself, including TimeSpan?, yields the not-assigned
            // kind.
            get { return this._variable.Type == typeof (TimeSpan) ? StiRequestFromUserType.TimeSpan : StiRequestFromUserType.TimeSpanNotAssigned; }
        }
        #endregion

        #region Events handlers
        private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
        {
            var item = e.NewValue as StiDialogInfoValue;
            // A null pick, or one with a null key, ticks the check box only while it is shown. The
            // text stays as it was.
            if (item == null || item.Key == null)
            {
                if (_checkBoxNotAssigned.Visibility == Visibility.Visible) _checkBoxNotAssigned.IsChecked = true;
            }
            else
            {
                // Key is cast to TimeSpan and its text is written to the box, which Value later
                // parses back.
                this._textBox.Text = ((TimeSpan) item.Key).ToString();
            }
        }

        private void CheckBoxNotAssignedCheckedChanged(object sender, RoutedEventArgs e)
        {
            // Enables typing when the box is unticked or indeterminate.
            this._textBox.IsEnabled = !_checkBoxNotAssigned.IsChecked.HasValue || !_checkBoxNotAssigned.IsChecked.Value;
        }
        #endregion

        #region Methods
        private void InitializeComponent()
        {
            this.Margin = new Thickness(0, 2, 0, 2);

            StackPanel panel;
            this.Content = panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(_textBox = new TextBox { Width = 300 });
            panel.Children.Add(_dropDownButton = new StiParameterDropDownButton { Margin = new Thickness(3, 0, 3, 0) });
            panel.Children.Add(_checkBoxNotAssigned = new CheckBox { VerticalAlignment = VerticalAlignment.Center, Content = StiLocalization.Get("Report", "NotAssigned") });
            this._checkBoxNotAssigned.Checked += CheckBoxNotAssignedCheckedChanged;
            this._checkBoxNotAssigned.Unchecked += CheckBoxNotAssignedCheckedChanged;
            _checkBoxNotAssigned.Foreground = StiStoreColors.DialogLabelForeground;
        }
        #endregion

        public StiValueTimeSpanItemControl(StiVariable variable)
        {
            this.InitializeComponent();

            this._variable = variable;
            #region DataSource
            var listValues = new List<StiDialogInfoValue>();
            #region Load DataRelations server
            if (StiViewerHelperInternal.Parameters.DataColumnsVariables != null && StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var listItem = StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as List<string[]>;
                if (listItem != null) foreach (string[] row in listItem)
                {
                    TimeSpan result;
                    // A key that fails to parse becomes TimeSpan.Zero, so every row still yields
                    // an item. Element 1 is the display text.
                    if(!TimeSpan.TryParse(row[0], out result)) result = TimeSpan.Zero;
                    var item = new StiDialogInfoValue(result, row[1]);
                    listValues.Add(item);
                }
            }
            #endregion
            else
            {
                var listDialogInfoItems = variable.DialogInfo.GetDialogInfoItems(typeof(TimeSpan));
                for (int index = 0; index < listDialogInfoItems.Count; index++)
                {
                    var itemTime = listDialogInfoItems[index] as StiTimeSpanDialogInfoItem;
                    if (itemTime == null) continue;
                    var item = new StiDialogInfoValue(itemTime.Key, itemTime.Value);
                    listValues.Add(item);
                }
            }
            #endregion
            this._dropDownButton.ListValues = listValues;
            if (listValues.Count == 0) _dropDownButton.Visibility = Visibility.Collapsed;
            else _dropDownButton.ItemChanged += this.DropDownButtonItemChanged;

            this._checkBoxNotAssigned.Visibility = (variable.DialogInfo.AllowUserValues && variable.Type == typeof(TimeSpan?)).ToVisibility();
            // Without user values the text box is disabled rather than read-only, yet drop-down
            // picks still write into it.
            this._textBox.IsEnabled = variable.DialogInfo.AllowUserValues;

            // Only a TimeSpan ValueObject fills the text box. Otherwise a shown check box is
            // ticked. If the check box is hidden, the box stays empty and Value yields
            // TimeSpan.Zero.
            if (variable.ValueObject is TimeSpan)
            {
                this._textBox.Text = ((TimeSpan) variable.ValueObject).ToString();
            }
            else if (this._checkBoxNotAssigned.Visibility == Visibility.Visible) this._checkBoxNotAssigned.IsChecked = true;

        }
    }
}
