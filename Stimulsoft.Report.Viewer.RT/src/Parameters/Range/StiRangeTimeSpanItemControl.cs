/*
 * A horizontal row edits a time-span range parameter through two text boxes for the bounds and a
 * drop-down of preset ranges. The constructor builds the presets from data-column rows stored
 * under the variable's name in the viewer's shared parameters, or else from the variable's dialog
 * info items. When there are no presets the button is hidden; otherwise picking one writes both
 * bounds into the boxes. Value parses the boxes again on every read, so the boxes hold all the
 * state. InitializeComponent has to run first, because every later step uses the controls it
 * creates.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Text;
using Stimulsoft.Report.Dictionary;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Base.RT.Extensions;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Report.Viewer.RT.Helpers;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Range
{
	internal sealed class StiRangeTimeSpanItemControl : UserControl, IStiRangeItemControl
	{
		#region Properties
	    public Object Value
		{
			get
			{
                // TryParse leaves TimeSpan.Zero when the text does not parse, so "abc" reads as
                // 00:00:00 and "1:30" reads as 01:30:00.
                TimeSpan from;
                TimeSpan.TryParse(_timeFrom.Text, out from);

                TimeSpan to;
                TimeSpan.TryParse(_timeTo.Text, out to);

				return new TimeSpanRange(from, to);
			}
		}

                public StiRequestFromUserType RequestFromUserType
		{
			get
			{
                // The same request type is returned whatever the variable's declared type is.
                return StiRequestFromUserType.DialogRangeTimeSpan;
			}
		}
		#endregion

		#region Fields
		private TextBox _timeFrom;
		private TextBox _timeTo;
		private StiParameterDropDownButton _dropDownButton;
	    #endregion

		#region Methods
		private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
		{
		    // Picks that are not StiDialogInfoRange items are ignored and leave the boxes as they
		    // are.
		    var itemRange = e.NewValue as StiDialogInfoRange;
			if (itemRange == null) return;

		    // Both casts need From and To to hold TimeSpan values; their ToString form, such as
		    // "01:30:00", parses back in Value.
		    _timeFrom.Text = ((TimeSpan)itemRange.From).ToString();
		    _timeTo.Text = ((TimeSpan)itemRange.To).ToString();
		}

		private void InitializeComponent()
		{
			Margin = new Thickness(0, 2, 0, 2);

			var panel = new StackPanel
				{
					Orientation = Orientation.Horizontal
				};

			var labelFrom = new TextBlock
				{
                    Text = StiLocalization.Get("PropertyMain", "RangeFrom")
				};

			_timeFrom = new TextBox
				{
					Width = 200,
					Margin= new Thickness(4, 0, 4, 0)
				};

			var labelTo = new TextBlock
				{
                    Text = StiLocalization.Get("PropertyMain", "RangeTo")
				};

			_timeTo = new TextBox
				{
					Width = 200,
					Margin = new Thickness(4, 0, 3, 0)
				};

			_dropDownButton = new StiParameterDropDownButton();

			panel.Children.Add(labelFrom);
			panel.Children.Add(_timeFrom);
			panel.Children.Add(labelTo);
			panel.Children.Add(_timeTo);
			panel.Children.Add(_dropDownButton);

			Content = panel;

			labelTo.Style = StiStoreColors.DialogLabelStyle;
            labelFrom.Style = StiStoreColors.DialogLabelStyle;
		}

		public StiRangeTimeSpanItemControl(StiVariable variable)
		{
            InitializeComponent();
            
            var lines = new List<StiDialogInfoRange>();

            // Data-column rows for this variable take precedence over the dialog info items.
            if (StiViewerHelperInternal.Parameters.DataColumnsVariables != null && StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                List<string[]> values = StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as List<string[]>;

                if (values != null)
                {
                    foreach (var strs in values)
                    {
                        // Each row holds From at index 0, the label at index 1 and To at index 2,
                        // so it needs at least three entries; a bound that does not parse becomes
                        // zero.
                        TimeSpan from;
                        if (!TimeSpan.TryParse(strs[0], out from)) from = TimeSpan.Zero;

                        TimeSpan to;
                        if (!TimeSpan.TryParse(strs[2], out to)) to = TimeSpan.Zero;

                        var info = new StiDialogInfoRange(from, to, strs[1]);
                        lines.Add(info);
                    }
                }
            }
            else
            {
                var dialogInfo = variable.DialogInfo.GetDialogInfoItems(typeof(TimeSpanRange));
                				    
					// Each item returned for TimeSpanRange is treated as a
					// StiTimeSpanRangeDialogInfoItem.
					foreach (StiTimeSpanRangeDialogInfoItem elem in dialogInfo)
					{
                        var info = new StiDialogInfoRange(elem.From, elem.To, elem.Value);
						lines.Add(info);
					}
            }

			_dropDownButton.ListRanges = lines;
		    // The handler is attached only when presets exist, since a hidden button offers
		    // nothing to pick.
		    if (lines.Count == 0) _dropDownButton.Visibility = Visibility.Collapsed;
		    else _dropDownButton.ItemChanged += DropDownButtonItemChanged;

            // With typing disallowed, the presets are the only way to change the bounds.
            if (!variable.DialogInfo.AllowUserValues)
            {
                _timeFrom.IsEnabled = false;
                _timeTo.IsEnabled = false;
            }

			// A null or non-Range value leaves both boxes empty, so Value yields a zero-to-zero
			// range.
			var range = variable.ValueObject as Stimulsoft.Report.Range;
			if (range != null)
			{
			    _timeFrom.Text = ((TimeSpan)range.FromObject).ToString();
			    _timeTo.Text = ((TimeSpan)range.ToObject).ToString();
			}
		}
		#endregion
    }
}
