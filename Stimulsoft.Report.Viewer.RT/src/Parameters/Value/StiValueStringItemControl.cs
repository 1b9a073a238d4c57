/*
 * Lets the user type or pick a string report variable value using a text box and a drop-down of
 * key/display pairs. The constructor fills the drop-down from the viewer's data-column rows for
 * the variable name, or failing that from the variable's string dialog items. It hooks the pick
 * handler only when there are items. A pick is stored in _oldValue and shown in the text box, and
 * Value returns either that item's key or the box text.
 */
using System;
using System.Collections.Generic;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Viewer.RT.Helpers;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Helper.RT.Helpers;
using Stimulsoft.Helper.RT;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Value
{
    internal sealed class StiValueStringItemControl : UserControl, IStiValueItemControl
    {
        #region Fields
        /// <summary>
        /// Last drop-down pick, which stays null until a pick is made.
        /// </summary>
        private StiDialogInfoValue _oldValue = null;
        private readonly bool _allowUserValues;
        private TextBox _textBox;
        private StiParameterDropDownButton _dropDownButton;
        #endregion

        #region IStiValueItemControl
        public object Value
        {
            // The key of the last picked item, unless values may be typed (the box then holds the
            // key) or none was picked: then the text of the box.
            get { return _oldValue == null || _allowUserValues ? _textBox.Text : _oldValue.Key; }
        }

        public StiRequestFromUserType RequestFromUserType
        {
            get { return StiRequestFromUserType.String; }
        }
        #endregion

        #region Events handlers
        private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
        {
            _oldValue = e.NewValue as StiDialogInfoValue;
            // Clearing the pick empties the text box, and Value then returns that empty text.
            if (e.NewValue == null)
            {
                this._textBox.Text = string.Empty;
            }
            else
            {
                // With typing allowed the key is shown, so editing it changes what Value returns.
                // Otherwise the display text is shown and Value returns the stored key.
                this._textBox.Text = _allowUserValues ? _oldValue.Key.ToString() : _oldValue.Value;
            }
        }
        #endregion

        #region Methods
        private void InitializeComponent()
        {
            this.Margin = new Thickness(0, 2, 0, 2);

            StackPanel panel;
            this.Content = panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(_textBox = new TextBox { Width = 300 });
            panel.Children.Add(_dropDownButton = new StiParameterDropDownButton { Margin = new Thickness(3, 0, 0, 0) });
        }
        #endregion

        public StiValueStringItemControl(StiVariable variable)
        {
            this.InitializeComponent();
            _allowUserValues = variable.DialogInfo.AllowUserValues;

            var listValues = new List<StiDialogInfoValue>();
            #region Load DataRelations server
            // Data-column rows for the variable name win over dialog items. Element 0 of each row
            // is the key and element 1 the display text, and both are kept as strings.
            if (StiViewerHelperInternal.Parameters.DataColumnsVariables != null && StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var listItem = StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as List<string[]>;
                if (listItem != null) foreach (string[] row in listItem)
                {
                    var item = new StiDialogInfoValue(row[0], row[1]);
                    listValues.Add(item);
                }
            }
            #endregion
            else
            {
                var listDialogInfoItems = variable.DialogInfo.GetDialogInfoItems(typeof(string));
                for (int index = 0; index < listDialogInfoItems.Count; index++)
                {
                    var itemString = listDialogInfoItems[index] as StiStringDialogInfoItem;
                    // Dialog items of any other item type are skipped.
                    if (itemString == null) continue;
                    var item = new StiDialogInfoValue(itemString.Key, itemString.Value);
                    listValues.Add(item);
                }
            }
            this._dropDownButton.ListValues = listValues;
            // With no items the button is hidden and no pick can happen, so Value always returns
            // the text.
            if (listValues.Count == 0) _dropDownButton.Visibility = Visibility.Collapsed;
            else _dropDownButton.ItemChanged += this.DropDownButtonItemChanged;

            _textBox.IsReadOnly = !variable.DialogInfo.AllowUserValues;
           
            // A null or empty initial value leaves the text box at its default text.
            if (!string.IsNullOrEmpty(variable.Value))
            {
                this._textBox.Text = variable.Value;
            }
        }

    }
}
