/*
 * Builds a one-row editor for a date-time range parameter, with two text boxes for the bounds and
 * a drop-down of preset ranges. Presets come from the data-column rows stored under the variable
 * name or, failing that, from the variable's dialog info. The variable's current Range value then
 * fills the boxes. Both preset selection and the initial value are written as short date strings,
 * and Value parses the two box texts back through StiDateTime.Parse into a DateTimeRange.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Base.Localization;
using Stimulsoft.Base.RT.Extensions;
using Stimulsoft.Helper.RT;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Viewer.RT.Helpers;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Range
{
    internal sealed class StiRangeDateTimeItemControl : UserControl, IStiRangeItemControl
    {
        #region IStiRangeItemControl
        public object Value
        {
            get
            {
                // Parsing happens on every read of Value, so the result follows whatever text the
                // boxes hold at that moment.
                DateTime dtFrom = StiDateTime.Parse(_dateTimeFrom.Text);
                DateTime dtTo = StiDateTime.Parse(_dateTimeTo.Text);

                return new DateTimeRange(dtFrom, dtTo);
            }
        }

        public StiRequestFromUserType RequestFromUserType
        {
            get
            {
                return StiRequestFromUserType.RangeDateTime;
            }
        }
        #endregion

        #region Private fields
        private TextBox _dateTimeFrom;
        private TextBox _dateTimeTo;
        private StiParameterDropDownButton _dropDownButton;
        #endregion

        #region Methods.Common
        private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
        {
            var itemRange = e.NewValue as StiDialogInfoRange;

            if (itemRange == null) return;

            // ToShortDateString writes only the date, so a preset's time of day is not placed in
            // the boxes.
            _dateTimeFrom.Text = ((DateTime)itemRange.From).ToShortDateString();
            _dateTimeTo.Text = ((DateTime)itemRange.To).ToShortDateString();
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
                    (_dateTimeFrom = new TextBox { Width = 200, Margin = new Thickness(4, 0, 4, 0) }),
                    (textTo = new TextBlock { Text = StiLocalization.Get("PropertyMain", "RangeTo") }),
                    (_dateTimeTo = new TextBox { Width = 200, Margin = new Thickness(4, 0, 0, 0) }),
                    (_dropDownButton = new StiParameterDropDownButton { Margin = new Thickness(3, 0, 0, 0) })
                }
            };

            textFrom.Style = textTo.Style = StiStoreColors.DialogLabelStyle;
        }
        #endregion

        #region Methods.Invokes
        public StiRangeDateTimeItemControl(StiVariable variable)
        {
            InitializeComponent();

            var listRanges = new List<StiDialogInfoRange>();

            if (StiViewerHelperInternal.Parameters.DataColumnsVariables != null && StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var listValues = StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as List<string[]>;

                if (listValues != null)
                {
                    foreach (var item in listValues)
                    {
                        DateTime from, to;
                        // An unparsable bound becomes the current moment, read separately for each
                        // bound; as in the other range controls, index 0 is the lower bound, 1 the
                        // label and 2 the upper bound.
                        if (!DateTime.TryParse(item[0], out from)) from = DateTime.Now;
                        if (!DateTime.TryParse(item[2], out to)) to = DateTime.Now;

                        var range = new StiDialogInfoRange(from, to, item[1]);
                        listRanges.Add(range);
                    }
                }
            }
            else
            {
                var listItems = variable.DialogInfo.GetDialogInfoItems(typeof(DateTimeRange));

                // The foreach casts every item to StiDateTimeRangeDialogInfoItem, so the list
                // returned for DateTimeRange must hold only that item type.
                foreach (StiDateTimeRangeDialogInfoItem item in listItems)
                {
                    var range = new StiDialogInfoRange(item.From, item.To, item.Value);
                    listRanges.Add(range);
                }
            }

            _dropDownButton.ListRanges = listRanges;

            if (listRanges.Count == 0)
                _dropDownButton.Visibility = Visibility.Collapsed;
            else
                _dropDownButton.ItemChanged += DropDownButtonItemChanged;


            // IsEnabled is cleared here instead of IsReadOnly, so the boxes also stop taking
            // focus.
            if (!variable.DialogInfo.AllowUserValues)
            {
                _dateTimeFrom.IsEnabled = false;
                _dateTimeTo.IsEnabled = false;
            }

            var valueRange = variable.ValueObject as Stimulsoft.Report.Range;
            if (valueRange != null)
            {
                // The casts require the stored range to hold DateTime bounds; they are shown in
                // the same short-date form the drop-down writes.
                _dateTimeFrom.Text = ((DateTime)valueRange.FromObject).ToShortDateString();
                _dateTimeTo.Text = ((DateTime)valueRange.ToObject).ToShortDateString();
            }
        }
        #endregion      
    }
}
