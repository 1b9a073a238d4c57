/*
 * Edits a char or nullable char parameter through a one-character text box, a drop-down of presets
 * and a "not assigned" check box. Presets come from data-column rows or from StiCharDialogInfoItem
 * entries, the same way as in the other item controls. The drop-down handler keeps the last pick
 * in _oldValue, and Value reads that key back when the box is read-only and shows the label
 * instead.
 */
using System;
using System.Collections.Generic;
using Stimulsoft.Base.RT.Extensions;
using Stimulsoft.Report.Dictionary;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Report.Viewer.RT.Helpers;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Value
{
	internal sealed class StiValueCharItemControl : UserControl, IStiValueItemControl
	{
		#region Properties
	    public Object Value
		{
			get
			{
                // The key of the last drop-down pick, unless values may be typed (the box then holds the
                // key) or none was picked: then the text of the box.
                if (_checkBoxNotAssigned.IsChecked == true) return null;
                // For example, with a preset labelled "Yes" whose key is 'Y' and typing
                // disallowed, the box shows "Yes" but Value returns 'Y'.
                string text = _oldValue == null || _variable.DialogInfo.AllowUserValues ? _textBox.Text : _oldValue.Key.ToString();
                return text.Length == 0 ? ' ' : text.ToCharArray()[0];
			}
		}

		public StiRequestFromUserType RequestFromUserType
		{
			get
			{
                // Any type other than char is reported as the nullable request type.
                return _variable.Type == typeof(char) ? StiRequestFromUserType.DialogValueChar : StiRequestFromUserType.DialogValueNullableChar;
			}
		}
		#endregion

		#region Fields
		private readonly StiVariable _variable;
		private TextBox _textBox;
		private StiParameterDropDownButton _dropDownButton;
		private CheckBox _checkBoxNotAssigned;
        #endregion

		#region Methods
		private void CheckBoxNotAssignedChecked(object sender, RoutedEventArgs e)
		{
            // Enabling the box does not lift the read-only state the constructor sets when typing
            // is disallowed.
            _textBox.IsEnabled = _checkBoxNotAssigned.IsChecked != true;
		}

        private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
		{
            _oldValue = e.NewValue as StiDialogInfoValue;
            // A pick without a key clears _oldValue, so Value falls back to the box text.
            if (_oldValue == null || _oldValue.Key == null)
            {
                if (_checkBoxNotAssigned.Visibility == Visibility.Visible) _checkBoxNotAssigned.IsChecked = true;
            }
            else
            {
                // The text box shows the choice's label, or its key when values may be typed.
                _textBox.Text = _variable.DialogInfo.AllowUserValues ? _oldValue.Key.ToString() : _oldValue.Value;
            }
		}

		private void InitializeComponent()
		{
			Margin = new Thickness(0, 2, 0, 2);

			var panel = new StackPanel
				{
					Orientation = Orientation.Horizontal
				};

			_textBox = new TextBox
				{
					Width = 300,
                    MaxLength = 1
				};

			_dropDownButton = new StiParameterDropDownButton
				{
					Margin = new Thickness(3, 0, 3, 0)
				};

			_checkBoxNotAssigned = new CheckBox
				{
                    Content = StiLocalization.Get("Report", "NotAssigned")
				};
			_checkBoxNotAssigned.Checked += CheckBoxNotAssignedChecked;
			_checkBoxNotAssigned.Unchecked += CheckBoxNotAssignedChecked;

			panel.Children.Add(_textBox);
			panel.Children.Add(_dropDownButton);
			panel.Children.Add(_checkBoxNotAssigned);

			Content = panel;

            _checkBoxNotAssigned.Foreground = StiStoreColors.DialogLabelForeground;
		}

        /// <summary>
        /// Null until a preset is picked.
        /// </summary>
        private StiDialogInfoValue _oldValue = null;

		public StiValueCharItemControl(StiVariable variable)
		{
			_variable = variable;
			InitializeComponent();

			var lines = new List<StiDialogInfoValue>();

            if (StiViewerHelperInternal.Parameters.DataColumnsVariables != null && StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                List<string[]> values = StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as List<string[]>;

                if (values != null)
                {
                    foreach (var strs in values)
                    {
                        char val;
                        // char.TryParse needs exactly one character, so "ab" or an empty string
                        // becomes a space.
                        if (!char.TryParse(strs[0], out val)) val = ' ';
                        
                        var info = new StiDialogInfoValue(val, strs[1]);
                        lines.Add(info);
                    }
                }
            }
            else
            {
                List<StiDialogInfoItem> dialogInfo = variable.DialogInfo.GetDialogInfoItems(typeof(char));
				    
				for (int i = 0; i < dialogInfo.Count; i++)
				{
				    // Items of other types are skipped.
				    var elem = dialogInfo[i] as StiCharDialogInfoItem;
					if (elem == null) continue;

                    var info = new StiDialogInfoValue(elem.Key, elem.Value);
					lines.Add(info);
				}
            }

			_dropDownButton.ListValues = lines;
            if (lines.Count == 0) _dropDownButton.Visibility = Visibility.Collapsed;
		    else _dropDownButton.ItemChanged += DropDownButtonItemChanged;

			_checkBoxNotAssigned.Visibility = (variable.DialogInfo.AllowUserValues && variable.Type == typeof(char?)).ToVisibility();
			// The box is made read-only rather than disabled, so a picked label can still be shown
			// in it.
			_textBox.IsReadOnly = !variable.DialogInfo.AllowUserValues;

			if (variable.ValueObject != null)
			{
                // The stored value's text is shown.
                _textBox.Text = variable.ValueObject.ToString();
			}
            else if (_checkBoxNotAssigned.Visibility == Visibility.Visible)
            {
                // A stored null checks "not assigned", and through the handler this disables the
                // text box.
                _checkBoxNotAssigned.IsChecked = true;
            }
		}
		#endregion
    }
}
