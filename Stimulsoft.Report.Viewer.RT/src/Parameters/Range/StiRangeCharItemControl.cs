/*
 * Builds a one-row editor for a character range parameter: two text boxes for the bounds and a
 * drop-down of preset ranges. The constructor loads presets from the data-column rows stored under
 * the variable name. If no rows are stored, it uses the variable's dialog info. It then fills the
 * boxes from the variable's current Range value. Choosing a preset writes its bounds into the
 * boxes through DropDownButtonItemChanged, and Value reads the first character of each box back
 * into a CharRange.
 */
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Viewer.RT.Helpers;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Range
{
    internal sealed class StiRangeCharItemControl : UserControl, IStiRangeItemControl
    {
        #region IStiRangeItemControl
        public object Value
        {
            get
            {
                // An empty box becomes a space, so an untouched control with no initial value
                // yields a space-to-space range; MaxLength 1 keeps each box to at most one
                // character.
                return new CharRange(
                    _textBoxFrom.Text.Length == 0 ? ' ' : _textBoxFrom.Text.ToCharArray()[0],
                    _textBoxTo.Text.Length == 0 ? ' ' : _textBoxTo.Text.ToCharArray()[0]);
            }
        }

        public StiRequestFromUserType RequestFromUserType
        {
            get
            {
                // Character ranges are reported under the string range request type.
                return StiRequestFromUserType.RangeString;
            }
        }
        #endregion

        #region Private fields
        private TextBox _textBoxFrom;
        private TextBox _textBoxTo;
        private StiParameterDropDownButton _dropDownButton;
        #endregion

        #region Methods.Common
        private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
        {
            var itemRange = e.NewValue as StiDialogInfoRange;

            if (itemRange == null) return;

            _textBoxFrom.Text = itemRange.From.ToString();
            _textBoxTo.Text = itemRange.To.ToString();
        }
        #endregion
      
        #region Methods.override
        private void InitializeComponent()
        {
            this.Margin = new Thickness(0, 2, 0, 2);

            StackPanel panel;
            TextBlock textFrom, textTo;

            Content = panel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Children = {
                    (textFrom = new TextBlock { Text = StiLocalization.Get("PropertyMain", "RangeFrom") }),
                    (_textBoxFrom = new TextBox{ Width = 200, MaxLength = 1, Margin = new Thickness(4, 0, 4, 0) }),
                    (textTo = new TextBlock { Text = StiLocalization.Get("PropertyMain", "RangeTo") }),
                    (_textBoxTo = new TextBox{ Width = 200, MaxLength = 1, Margin = new Thickness(4, 0, 0, 0) }),
                    (_dropDownButton = new StiParameterDropDownButton { Margin = new Thickness(3, 0, 0, 0) })
                }
            };

            textFrom.Style = textTo.Style = StiStoreColors.DialogLabelStyle;
        }
        #endregion

        #region Methods.Invokes
        public StiRangeCharItemControl(StiVariable variable)
        {
            InitializeComponent();

            var listRanges = new List<StiDialogInfoRange>();

            // Data-column rows take priority: the dialog-info presets are read only when no entry
            // exists for this variable name.
            if (StiViewerHelperInternal.Parameters.DataColumnsVariables != null && StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var listValues = StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as List<string[]>;

                if (listValues != null)
                {
                    foreach (var item in listValues)
                    {
                        char from, to;
                        // Each row holds the lower bound at index 0, the label at index 1 and the
                        // upper bound at index 2; char.TryParse succeeds only on a one-character
                        // string, so "A" gives 'A' while "AB" or an empty string falls back to a
                        // space.
                        if (!char.TryParse(item[0], out from)) from = ' ';
                        if (!char.TryParse(item[2], out to)) to = ' ';

                        var range = new StiDialogInfoRange(from, to, item[1]);
                        listRanges.Add(range);
                    }
                }
            }
            else
            {
                var listItems = variable.DialogInfo.GetDialogInfoItems(typeof(CharRange));

                foreach (StiCharRangeDialogInfoItem item in listItems)
                {
                    var range = new StiDialogInfoRange(item.From, item.To, item.Value);
                    listRanges.Add(range);
                }
            }

            _dropDownButton.ListRanges = listRanges;

            // With no presets the button is hidden and never subscribed, so
            // DropDownButtonItemChanged can fire only when a list exists.
            if (listRanges.Count == 0)
                _dropDownButton.Visibility = Visibility.Collapsed;
            else
                _dropDownButton.ItemChanged += DropDownButtonItemChanged;


            if (!variable.DialogInfo.AllowUserValues)
            {
                _textBoxFrom.IsReadOnly = true;
                _textBoxTo.IsReadOnly = true;
            }

            // Runs after the presets are set up, so the boxes first show the variable's current
            // value.
            var valueRange = variable.ValueObject as Stimulsoft.Report.Range;
            if (valueRange != null)
            {
                _textBoxFrom.Text = valueRange.FromObject.ToString();
                _textBoxTo.Text = valueRange.ToObject.ToString();
            }
        }
        #endregion      
    }
}
