/*
 * Builds a one-row editor for a numeric range parameter that serves double, float and decimal
 * ranges, keyed by the variable's Type captured in _type. Two number-input text boxes hold the
 * bounds. A drop-down offers preset ranges, loaded from the data-column rows for the variable name
 * or, when none exist, from the variable's dialog info. Presets are built as decimals only for
 * DecimalRange and as doubles otherwise, float included. Value and RequestFromUserType both branch
 * on _type, so the typed text is parsed into the matching range class only when Value is read.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.Helpers;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Viewer.RT.Helpers;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Range
{
    internal sealed class StiRangeDoubleItemControl : UserControl, IStiRangeItemControl
    {
        #region Variables
        /// <summary>
        /// Holds variable.Type from the constructor and selects both the range class built by Value
        /// and the request type reported.
        /// </summary>
        private readonly Type _type = null;
        #endregion

        #region IStiRangeItemControl
        public object Value
        {
            get
            {
                Stimulsoft.Report.Range range = null;

                // Any type other than DoubleRange or FloatRange falls through to DecimalRange.
                if (_type == typeof(DoubleRange))
                {
                    double from = 0, to = 0;
                    // The TryParse results are ignored; on failure the out value is 0, so text
                    // like "abc" or an empty box reads as a bound of 0.
                    double.TryParse(_textBoxFrom.Text, out from);
                    double.TryParse(_textBoxTo.Text, out to);
                    range = new DoubleRange(from, to);
                }
                else if (_type == typeof(FloatRange))
                {
                    float from = 0, to = 0;
                    float.TryParse(_textBoxFrom.Text, out from);
                    float.TryParse(_textBoxTo.Text, out to);
                    range = new FloatRange(from, to);
                }
                else
                {
                    decimal from = 0, to = 0;
                    decimal.TryParse(_textBoxFrom.Text, out from);
                    decimal.TryParse(_textBoxTo.Text, out to);
                    range = new DecimalRange(from, to);
                }

                return range;
            }
        }

        public StiRequestFromUserType RequestFromUserType
        {
            get
            {
                if (_type == typeof(DoubleRange)) return StiRequestFromUserType.RangeDouble;
                else if (_type == typeof(FloatRange)) return StiRequestFromUserType.RangeFloat;
                else return StiRequestFromUserType.RangeDecimal;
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

            // Bounds are shown through ToString and parsed back by Value's TryParse, and both use
            // the current culture, so a preset of 2.5 appears and reads back in that culture's
            // format.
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
                    (_textBoxFrom = new TextBox{ Width = 200,  Margin = new Thickness(4, 0, 4, 0), InputScope = StiInputScopeHelpers.Number}),
                    (textTo = new TextBlock { Text = StiLocalization.Get("PropertyMain", "RangeTo") }),
                    (_textBoxTo = new TextBox{ Width = 200,  Margin = new Thickness(4, 0, 0, 0), InputScope = StiInputScopeHelpers.Number}),
                    (_dropDownButton = new StiParameterDropDownButton { Margin = new Thickness(3, 0, 0, 0) })
                }
            };

            textFrom.Style = textTo.Style = StiStoreColors.DialogLabelStyle;
        }
        #endregion

        #region Methods.Invokes
        public StiRangeDoubleItemControl(StiVariable variable)
        {
            // The field is readonly, so this constructor is the only place it can be set.
            _type = variable.Type;
            InitializeComponent();

            // Only DecimalRange loads presets as decimals; FloatRange and DoubleRange variables
            // both get double bounds.
            bool isDecimal = variable.Type == typeof(DecimalRange);
            var listRanges = new List<StiDialogInfoRange>();

            if (StiViewerHelperInternal.Parameters.DataColumnsVariables != null && StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var listValues = StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as List<string[]>;

                if (listValues != null)
                {
                    foreach (var item in listValues)
                    {
                        // The properties are filled one by one because the bound type depends on
                        // isDecimal; index 0 is the lower bound, 1 the label and 2 the upper
                        // bound.
                        var range = new StiDialogInfoRange();

                        if (isDecimal)
                        {
                            decimal from, to;
                            // A bound that fails to parse becomes 0, so a row like ["x", "Low",
                            // "10"] yields the range 0 to 10 labelled Low.
                            if (!decimal.TryParse(item[0], out from)) from = 0;
                            if (!decimal.TryParse(item[2], out to)) to = 0;
                            range.From = from;
                            range.To = to;
                        }
                        else
                        {
                            double from, to;
                            if (!double.TryParse(item[0], out from)) from = 0;
                            if (!double.TryParse(item[2], out to)) to = 0;
                            range.From = from;
                            range.To = to;
                        }

                        range.Value = item[1];
                        listRanges.Add(range);
                    }
                }
            }
            else
            {
                // Dialog-info items are requested for DoubleRange even when the variable is a
                // FloatRange, and each item is cast to the item class matching isDecimal.
                List<StiDialogInfoItem> listItems = variable.DialogInfo.GetDialogInfoItems(isDecimal ? typeof(DecimalRange) : typeof(DoubleRange));
                for (int index = 0; index < listItems.Count; index++)
                {
                    StiDialogInfoRange range = null;
                    if (isDecimal)
                    {
                        var item = (StiDecimalRangeDialogInfoItem)listItems[index];
                        range = new StiDialogInfoRange(item.From, item.To, item.Value);
                    }
                    else
                    {
                        var item = (StiDoubleRangeDialogInfoItem)listItems[index];
                        range = new StiDialogInfoRange(item.From, item.To, item.Value);
                    }

                    listRanges.Add(range);
                }
            }

            _dropDownButton.ListRanges = listRanges;

            // Without presets the button is hidden and the handler is never attached.
            if (listRanges.Count == 0)
                _dropDownButton.Visibility = Visibility.Collapsed;
            else
                _dropDownButton.ItemChanged += DropDownButtonItemChanged;


            if (!variable.DialogInfo.AllowUserValues)
            {
                _textBoxFrom.IsReadOnly = true;
                _textBoxTo.IsReadOnly = true;
            }

            // Applied after the presets, so the boxes first show the variable's current range.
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
