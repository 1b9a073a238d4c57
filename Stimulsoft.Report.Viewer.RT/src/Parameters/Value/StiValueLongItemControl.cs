/*
 * Lets the user type or pick an integer report variable value using a number text box, a drop-down
 * of key/display pairs and a "not assigned" check box. InitializeComponent builds the controls,
 * and the constructor then configures them from the variable. The drop-down list comes from the
 * viewer's data-column rows for the variable name when there are any, and otherwise from the
 * variable's long dialog items. Picking an item records it in _oldValue and fills the text box.
 * Value then combines the check box, the recorded item and the text into a boxed long or null, and
 * RequestFromUserType maps the declared type to a request kind.
 */
using System;
using System.Collections.Generic;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Viewer.RT.Helpers;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Helper.RT.Helpers;
using Stimulsoft.Helper.RT;
using Stimulsoft.Base.Localization;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Value
{
    internal sealed class StiValueLongItemControl : UserControl, IStiValueItemControl
    {
        #region Fields
        /// <summary>
        /// Holds the last drop-down pick. It is null until something is picked, or when the pick is
        /// not a StiDialogInfoValue. Value returns its Key only when typing is not allowed.
        /// </summary>
        private StiDialogInfoValue _oldValue = null;
        private readonly Type _variableType;
        /// <summary>
        /// Copied from the dialog info. It decides whether a pick shows its key or its display text
        /// in the box, and whether Value reads the box or the stored pick.
        /// </summary>
        private readonly bool _allowUserValue;
        private TextBox _textBox;
        private StiParameterDropDownButton _dropDownButton;
        private CheckBox _checkBoxNotAssigned;
        #endregion

        #region IStiValueItemControl
        public object Value
        {
            get
            {
                // A ticked "not assigned" box wins over any picked item. The key of the last picked
                // item, unless values may be typed (the box then holds the key) or none was picked:
                // then the typed number, null when the text is not one.
                if (_checkBoxNotAssigned.IsChecked == true) 
                    return null;

                if (_oldValue != null && !_allowUserValue) return _oldValue.Key;
                long value;
                // Text such as "12a", or a number outside the long range, fails TryParse and gives
                // null rather than an exception.
                return long.TryParse(_textBox.Text, out value) ? (object)value : null;
            }
        }

        public StiRequestFromUserType RequestFromUserType
        {
            get
            {
                // Each of the fifteen listed types maps to its own kind. byte? and any type not
                // listed fall through to LongNumericByteNotAssigned.
                if (_variableType == typeof(short)) return StiRequestFromUserType.LongNumericShort;
                else if (_variableType == typeof(short?)) return StiRequestFromUserType.LongNumericShortNotAssigned;
                else if (_variableType == typeof(int)) return StiRequestFromUserType.LongNumericInt;
                else if (_variableType == typeof(int?)) return StiRequestFromUserType.LongNumericIntNotAssigned;
                else if (_variableType == typeof(long)) return StiRequestFromUserType.LongNumericLong;
                else if (_variableType == typeof(long?)) return StiRequestFromUserType.LongNumericLongNotAssigned;
                else if (_variableType == typeof(sbyte)) return StiRequestFromUserType.LongNumericSbyte;
                else if (_variableType == typeof(sbyte?)) return StiRequestFromUserType.LongNumericSbyteNotAssigned;
                else if (_variableType == typeof(ushort)) return StiRequestFromUserType.LongNumericUshort;
                else if (_variableType == typeof(ushort?)) return StiRequestFromUserType.LongNumericUshortNotAssigned;
                else if (_variableType == typeof(uint)) return StiRequestFromUserType.LongNumericUint;
                else if (_variableType == typeof(uint?)) return StiRequestFromUserType.LongNumericUintNotAssigned;
                else if (_variableType == typeof(ulong)) return StiRequestFromUserType.LongNumericUlong;
                else if (_variableType == typeof(ulong?)) return StiRequestFromUserType.LongNumericUlongNotAssigned;
                else if (_variableType == typeof(byte)) return StiRequestFromUserType.LongNumericByte;

                return StiRequestFromUserType.LongNumericByteNotAssigned;
            }
        }
        #endregion

        #region Events handlers
        private void CheckBoxNotAssignedChecked(object sender, RoutedEventArgs e)
        {
            // Handles both Checked and Unchecked. A ticked box disables typing, and an unticked or
            // indeterminate box enables it again.
            _textBox.IsEnabled = _checkBoxNotAssigned.IsChecked != true;
        }

        private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
        {
            _oldValue = e.NewValue as StiDialogInfoValue;
            // A null pick, a pick that is not a StiDialogInfoValue, or an item with a null key
            // ticks "not assigned", but only while that box is shown. The text box keeps its old
            // text.
            if (_oldValue == null || _oldValue.Key == null)
            {
                if (_checkBoxNotAssigned.Visibility == Visibility.Visible) _checkBoxNotAssigned.IsChecked = true;
            }
            else
            {
                // With typing allowed the key is shown, so Value parses it back from the text.
                // Otherwise the display text is shown and Value returns _oldValue.Key instead.
                _textBox.Text = _allowUserValue ? _oldValue.Key.ToString() : _oldValue.Value;
            }
        }
        #endregion

        #region Methods
        private void InitializeComponent()
        {
            this.Margin = new Thickness(0, 2, 0, 2);

            StackPanel panel;
            this.Content = panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(_textBox = new TextBox { Width = 300, InputScope = Stimulsoft.Helper.RT.Helpers.StiInputScopeHelpers.Number});
            panel.Children.Add(_dropDownButton = new StiParameterDropDownButton { Margin = new Thickness(3, 0, 3, 0) });
            panel.Children.Add(_checkBoxNotAssigned = new CheckBox { VerticalAlignment = VerticalAlignment.Center, Visibility = Visibility.Collapsed, Content = StiLocalization.Get("Report", "NotAssigned") });
            this._checkBoxNotAssigned.Checked += CheckBoxNotAssignedChecked;
            this._checkBoxNotAssigned.Unchecked += CheckBoxNotAssignedChecked;
            _checkBoxNotAssigned.Foreground = StiStoreColors.DialogLabelForeground;
        }
        #endregion

        public StiValueLongItemControl(StiVariable variable)
        {
            // Must run first, because it creates the text box, drop-down and check box that the
            // rest of the constructor sets up.
            this.InitializeComponent();
            this._allowUserValue = variable.DialogInfo.AllowUserValues;
            this._checkBoxNotAssigned.Content = StiLocalization.Get("Report", "NotAssigned");

            this._variableType = variable.Type;
            // Initial text. It is replaced below whenever ValueObject is not null.
            this._textBox.Text = variable.Value;

            var listValues = new List<StiDialogInfoValue>();
            #region Load DataRelations server
            // Data-column rows registered under this variable name take precedence over the
            // variable's own dialog items.
            if (StiViewerHelperInternal.Parameters.DataColumnsVariables != null && StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var listItem = StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as List<string[]>;
                if (listItem != null) foreach (string[] row in listItem)
                {
                    long key;
                    // Element 0 of each row is the key text and element 1 the display text. A key
                    // that does not parse, such as "abc", becomes 0.
                    if (!long.TryParse(row[0], out key)) key = 0;
                    var item = new StiDialogInfoValue(key, row[1]);
                    listValues.Add(item);
                }
            }
            #endregion
            else
            {
                var listDialogInfoItems = variable.DialogInfo.GetDialogInfoItems(typeof(long));
                for (int index = 0; index < listDialogInfoItems.Count; index++)
                {
                    var itemLong = listDialogInfoItems[index] as StiLongDialogInfoItem;
                    // Dialog items of any other item type are skipped.
                    if (itemLong == null) continue;
                    var item = new StiDialogInfoValue(itemLong.Key, itemLong.Value);
                    listValues.Add(item);
                }
            }
            this._dropDownButton.ListValues = listValues;
            // With no items the button is hidden and the handler is never attached. _oldValue then
            // stays null, so Value reads only the text box.
            if (listValues.Count == 0) _dropDownButton.Visibility = Visibility.Collapsed;
            else _dropDownButton.ItemChanged += this.DropDownButtonItemChanged;
            // Without user values the box is read-only and changes only through drop-down picks.
            _textBox.IsReadOnly = !variable.DialogInfo.AllowUserValues;

            // The check box is offered only when typing is allowed and the type is one of the
            // eight nullable integer types.
            this._checkBoxNotAssigned.Visibility = (variable.DialogInfo.AllowUserValues && (
                variable.Type == typeof(short?) ||
                variable.Type == typeof(int?) ||
                variable.Type == typeof(long?) ||
                variable.Type == typeof(sbyte?) ||
                variable.Type == typeof(ushort?) ||
                variable.Type == typeof(uint?) ||
                variable.Type == typeof(ulong?) ||
                variable.Type == typeof(byte?))) ? Visibility.Visible : Visibility.Collapsed;

            // A non-null ValueObject overrides the text set earlier. Otherwise a shown check box
            // is ticked, and its Checked handler then disables the text box.
            if (variable.ValueObject != null)
            {
                this._textBox.Text = variable.ValueObject.ToString();
            }
            else if (this._checkBoxNotAssigned.Visibility == Visibility.Visible) this._checkBoxNotAssigned.IsChecked = true;
        }

    }
}
