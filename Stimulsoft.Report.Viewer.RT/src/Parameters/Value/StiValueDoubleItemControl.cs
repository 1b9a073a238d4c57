using System;
using System.Collections.Generic;
using System.Globalization;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Viewer.RT.Helpers;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Value
{
    /// <summary>
    /// Editor of a float, double or decimal parameter (nullable too): a box, the offered numbers and a "not assigned" box.
    /// </summary>
    internal sealed class StiValueDoubleItemControl : UserControl, IStiValueItemControl
    {
        #region Fields
        private StiDialogInfoValue _oldValue = null;
        private readonly Type _variableType;
        private readonly bool _isNullable;
        private readonly bool _allowUserValue;
        private TextBox _textBox;
        private StiParameterDropDownButton _dropDownButton;
        private CheckBox _checkBoxNotAssigned;
        #endregion

        #region IStiValueItemControl
        /// <summary>
        /// Null while "not assigned" is ticked. The key of the item picked last, unless values may
        /// be typed (the box then holds the key); else the text of the box read as the variable's
        /// type, null when it does not read as one.
        /// </summary>
        public object Value
        {
            get
            {
                if (_checkBoxNotAssigned.IsChecked == true) return null;
                // A column key is a decimal, so ChangeType turns it into float or double as the
                // variable needs.
                if (_oldValue != null && !_allowUserValue) return _oldValue.Key == null ? null : Convert.ChangeType(_oldValue.Key, _variableType);
                decimal value;
                // Parsing as decimal then converting keeps one parse for all three types.
                // NumberStyles.Float takes a sign and an exponent but no thousands separators:
                // "1.5e3" gives 1500 where '.' is the decimal point, and "1,500" fails. Text
                // beyond decimal's range (about ±7.9e28) gives null.
                return decimal.TryParse(_textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? Convert.ChangeType(value, _variableType) : null;
            }
        }

        public StiRequestFromUserType RequestFromUserType
        {
            get
            {
                if (_variableType == typeof(float)) return _isNullable ? StiRequestFromUserType.DoubleNumericFloatNotAssigned : StiRequestFromUserType.DoubleNumericFloat;
                if (_variableType == typeof(decimal)) return _isNullable ? StiRequestFromUserType.DoubleNumericDecimalNotAssigned : StiRequestFromUserType.DoubleNumericDecimal;
                // Any type that is not float or decimal is reported as double.
                return _isNullable ? StiRequestFromUserType.DoubleNumericDoubleNotAssigned : StiRequestFromUserType.DoubleNumericDouble;
            }
        }
        #endregion

        #region Events handlers
        private void CheckBoxNotAssignedChecked(object sender, RoutedEventArgs e)
        {
            // Hooked to both Checked and Unchecked, so the box is enabled exactly while "not
            // assigned" is clear.
            _textBox.IsEnabled = _checkBoxNotAssigned.IsChecked != true;
        }

        private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
        {
            _oldValue = e.NewValue as StiDialogInfoValue;
            // A list item with no key means "no value".
            if (_oldValue == null || _oldValue.Key == null)
            {
                // The tick is set only when the check box is shown; otherwise the text is left as
                // it was.
                if (_checkBoxNotAssigned.Visibility == Visibility.Visible) _checkBoxNotAssigned.IsChecked = true;
            }
            else
            {
                // With typed values the box holds the key, so Value parses it back. Otherwise it
                // shows the item's text, and Value takes _oldValue.Key.
                _textBox.Text = _allowUserValue ? Convert.ToString(_oldValue.Key) : _oldValue.Value;
            }
        }
        #endregion

        #region Methods
        private void InitializeComponent()
        {
            this.Margin = new Thickness(0, 2, 0, 2);

            StackPanel panel;
            this.Content = panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(_textBox = new TextBox { Width = 300, InputScope = Stimulsoft.Helper.RT.Helpers.StiInputScopeHelpers.Number });
            panel.Children.Add(_dropDownButton = new StiParameterDropDownButton { Margin = new Thickness(3, 0, 3, 0) });
            panel.Children.Add(_checkBoxNotAssigned = new CheckBox { VerticalAlignment = VerticalAlignment.Center, Visibility = Visibility.Collapsed, Content = StiLocalization.Get("Report", "NotAssigned") });
            this._checkBoxNotAssigned.Checked += CheckBoxNotAssignedChecked;
            this._checkBoxNotAssigned.Unchecked += CheckBoxNotAssignedChecked;
            _checkBoxNotAssigned.Foreground = StiStoreColors.DialogLabelForeground;
        }
        #endregion

        public StiValueDoubleItemControl(StiVariable variable)
        {
            this.InitializeComponent();
            this._allowUserValue = variable.DialogInfo.AllowUserValues;
            // Convert.ChangeType cannot target Nullable<T>, so the underlying type is kept.
            this._variableType = Nullable.GetUnderlyingType(variable.Type) ?? variable.Type;
            this._isNullable = Nullable.GetUnderlyingType(variable.Type) != null;
            this._textBox.Text = variable.Value ?? string.Empty;

            var listValues = new List<StiDialogInfoValue>();
            // Column values loaded for this variable take precedence over the dialog info items;
            // each row is [key, text].
            if (StiViewerHelperInternal.Parameters.DataColumnsVariables != null && StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var listItem = StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as List<string[]>;
                if (listItem != null) foreach (string[] row in listItem)
                {
                    decimal key;
                    // A key that does not read as a number becomes 0 instead of dropping the row.
                    if (!decimal.TryParse(row[0], NumberStyles.Float, CultureInfo.InvariantCulture, out key)) key = 0;
                    listValues.Add(new StiDialogInfoValue(key, row[1]));
                }
            }
            else
            {
                // Float items are requested as double; only decimal keeps its own type.
                foreach (var item in variable.DialogInfo.GetDialogInfoItems(_variableType == typeof(decimal) ? typeof(decimal) : typeof(double)))
                    listValues.Add(new StiDialogInfoValue(item.KeyObject, item.Value));
            }
            this._dropDownButton.ListValues = listValues;
            if (listValues.Count == 0) _dropDownButton.Visibility = Visibility.Collapsed;
            else _dropDownButton.ItemChanged += this.DropDownButtonItemChanged;
            _textBox.IsReadOnly = !variable.DialogInfo.AllowUserValues;

            // "Not assigned" is offered for a nullable type when values may be typed.
            this._checkBoxNotAssigned.Visibility = (variable.DialogInfo.AllowUserValues && _isNullable) ? Visibility.Visible : Visibility.Collapsed;

            // This must come after the visibility is set just above, because the tick depends on
            // it. Ticking raises Checked, which disables the box.
            if (variable.ValueObject != null)
                this._textBox.Text = variable.ValueObject.ToString();
            else if (this._checkBoxNotAssigned.Visibility == Visibility.Visible) this._checkBoxNotAssigned.IsChecked = true;
        }
    }
}
