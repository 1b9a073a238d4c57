/*
 * Edits a Boolean or nullable Boolean parameter with a value check box, a drop-down of preset
 * values and a "not assigned" check box. Presets come from data-column rows under the variable's
 * name when those exist, else from its StiBoolDialogInfoItem entries. Value returns null while
 * "not assigned" is checked, otherwise the value box's check state.
 */
using System;
using System.Collections.Generic;
using Stimulsoft.Report.Dictionary;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Base.RT.Extensions;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Report.Viewer.RT.Helpers;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Value
{
	internal sealed class StiValueBoolItemControl : UserControl, IStiValueItemControl
	{
		#region Properties
	    public Object Value
		{
			get
			{
			    // An indeterminate value box (IsChecked null) also yields null.
			    return _checkBoxNotAssigned.IsChecked == true ? null : _checkBoxValue.IsChecked;
			}
		}

		public StiRequestFromUserType RequestFromUserType
		{
			get
			{
                // Any type other than Boolean is reported as the nullable request type.
                return _variable.Type == typeof (Boolean) ? StiRequestFromUserType.DialogValueBool : StiRequestFromUserType.DialogValueNullableBool;
			}
		}
		#endregion

		#region Fields
		private readonly StiVariable _variable;
		private CheckBox _checkBoxValue;
		private StiParameterDropDownButton _dropDownButton;
		private CheckBox _checkBoxNotAssigned;
        #endregion

		#region Methods
		private void CheckBoxNotAssignedChecked(object sender, RoutedEventArgs e)
		{
            // When typing is disallowed, the value box stays disabled as the constructor set it,
            // whatever "not assigned" shows.
            if (_variable.DialogInfo.AllowUserValues) _checkBoxValue.IsEnabled = _checkBoxNotAssigned.IsChecked != true;
		}

        private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
		{
		    var infoValue = e.NewValue as StiDialogInfoValue;
            // A preset with a bool key sets the value box; any other pick marks the parameter not
            // assigned, but only when that box is shown.
            if (infoValue != null && infoValue.Key is bool) 
            {
		        _checkBoxValue.IsChecked = (bool) infoValue.Key;
		    }
            else if(_checkBoxNotAssigned.Visibility == Visibility.Visible)
            {
                _checkBoxNotAssigned.IsChecked = true;
            }
		}

		private void InitializeComponent()
		{
			Margin = new Thickness(0, 2, 0, 2);

			var panel = new StackPanel
				{
					Orientation = Orientation.Horizontal
				};

			_checkBoxValue = new CheckBox {VerticalAlignment = VerticalAlignment.Center};

			_dropDownButton = new StiParameterDropDownButton
				{
					Margin = new Thickness(3, 0, 0, 0)
				};

			_checkBoxNotAssigned = new CheckBox
				{
					VerticalAlignment = VerticalAlignment.Center,
					Margin = new Thickness(3, 0, 0, 0),
                    Content = StiLocalization.Get("Report", "NotAssigned")
				};
			_checkBoxNotAssigned.Checked += CheckBoxNotAssignedChecked;
			_checkBoxNotAssigned.Unchecked += CheckBoxNotAssignedChecked;

			panel.Children.Add(_checkBoxValue);
			panel.Children.Add(_dropDownButton);
			panel.Children.Add(_checkBoxNotAssigned);

			Content = panel;

			_checkBoxValue.Foreground = _checkBoxNotAssigned.Foreground = StiStoreColors.DialogLabelForeground;
		}

		public StiValueBoolItemControl(StiVariable variable)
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
                        bool val;
                        // bool.TryParse ignores case, so "True" and "false" parse; any other text
                        // becomes false.
                        if (!bool.TryParse(strs[0], out val)) val = false;

                        var info = new StiDialogInfoValue(val, strs[1]);
                        lines.Add(info);
                    }
                }
            }
            else
            {
                List<StiDialogInfoItem> dialogInfo = variable.DialogInfo.GetDialogInfoItems(typeof(bool));
				    
				for (int i = 0; i < dialogInfo.Count; i++)
				{
				    // Items of other types are skipped.
				    var elem = dialogInfo[i] as StiBoolDialogInfoItem;
					if (elem == null) continue;
					
                    var info = new StiDialogInfoValue(elem.Key, elem.Value);
					lines.Add(info);
				}
            }

			_dropDownButton.ListValues = lines;
            if (lines.Count == 0) _dropDownButton.Visibility = Visibility.Collapsed;
		    else _dropDownButton.ItemChanged += DropDownButtonItemChanged;

			// "Not assigned" is offered only for nullable variables that allow user values.
			_checkBoxNotAssigned.Visibility = (variable.DialogInfo.AllowUserValues && variable.Type == typeof(Boolean?)).ToVisibility();
			_checkBoxValue.IsEnabled = variable.DialogInfo.AllowUserValues;

			// A stored null checks "not assigned" when it is shown, and through the handler this
			// disables the value box.
			if (variable.ValueObject is Boolean)
			{
				_checkBoxValue.IsChecked = (Boolean)variable.ValueObject;
			}
            else if (_checkBoxNotAssigned.Visibility == Visibility.Visible)
            {
                _checkBoxNotAssigned.IsChecked = true;
            }
		}
		#endregion
    }
}
