/*
 * A range picker built in code: one radio button each for all pages, the current page and a typed
 * range, plus a text box for that range. Typing is filtered to digits, spaces, hyphens and commas.
 * Focusing the box selects the typed-range option. GetPagesRange turns the choice into a page
 * range.
 */
using System.Collections.Generic;
using Stimulsoft.Base;
using Stimulsoft.Base.RT.Extensions;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.Helpers;
using Stimulsoft.Report;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Stimulsoft.Report.Viewer.RT.Export
{
	internal sealed class StiPagesRangeControl : UserControl
	{
		#region Fields

	    /// <summary>
	    /// Set by the owning page before export. It is passed into every range that GetPagesRange
	    /// builds, whatever option is chosen.
	    /// </summary>
	    internal int CurrentPage = 0;

		private RadioButton _radioButtonPages;
		private RadioButton _radioButtonAll;
		private RadioButton _radioButtonCurrentPage;
	    /// <summary>
	    /// Set while the handler rewrites the text, so the TextChanged event this raises returns at
	    /// once.
	    /// </summary>
	    private bool _lock;
		private TextBox _textBoxCustom;
		#endregion

		/// <summary>
		/// "All" wins, then "current page", and otherwise "pages". The typed text and CurrentPage
		/// are passed along whichever option is chosen.
		/// </summary>
		public StiPagesRange GetPagesRange()
		{
			StiRangeType rangeType;
			if (_radioButtonAll.IsChecked == true)
				rangeType = StiRangeType.All;
		    else
		    rangeType = _radioButtonCurrentPage.IsChecked == true
				? StiRangeType.CurrentPage
				: StiRangeType.Pages;
			return new StiPagesRange(rangeType, _textBoxCustom.Text, CurrentPage);
		}

		#region InitializeComponent

		private void InitializeComponent()
		{
			var root = new StackPanel();

			var labelRangePage = new TextBlock
				{
					Text = StiLocalization.Get("Report", "RangePage"),
					Style = StiStoreColors.DialogCategoryTextBlockStyle
				};

			var gridRangeSelect = new Grid
				{
					Margin = new Thickness(0, 5, 0, 0),
					VerticalAlignment = VerticalAlignment.Stretch
				};

			gridRangeSelect.RowDefinitions.AddToGrid(0, GridUnitType.Auto);
			gridRangeSelect.RowDefinitions.AddToGrid(0, GridUnitType.Auto);
			gridRangeSelect.RowDefinitions.AddToGrid(0, GridUnitType.Auto);
			gridRangeSelect.RowDefinitions.AddToGrid(5, GridUnitType.Pixel);
			gridRangeSelect.RowDefinitions.AddToGrid(0, GridUnitType.Auto);
			gridRangeSelect.ColumnDefinitions.Add(new ColumnDefinition());
			gridRangeSelect.ColumnDefinitions.Add(new ColumnDefinition());
			
			_radioButtonAll = new RadioButton
			{
				IsChecked = true,
				Margin = new Thickness(-3, 0, 0, 0),
				Content = StiLocalization.Get("Report", "RangeAll"),
				Foreground = StiStoreColors.DialogLabelForeground
				
			};

			_radioButtonCurrentPage = new RadioButton
			{
				Margin = new Thickness(-3, 10, 0, 10),
				Content = StiLocalization.Get("Report", "RangeCurrentPage"),
				Foreground = StiStoreColors.DialogLabelForeground
			};

			_radioButtonPages = new RadioButton
			{
				Margin = new Thickness(-3, 0, 0, 0),
				Content = StiLocalization.Get("Report", "RangePages"),
				Foreground = StiStoreColors.DialogLabelForeground
			};			
			
			_textBoxCustom = new TextBox
			{
				MinWidth = 100,
				VerticalAlignment = VerticalAlignment.Center,
				InputScope = StiInputScopeHelpers.Number
			};

			_textBoxCustom.SetValue(Grid.ColumnSpanProperty, 2);
			_textBoxCustom.TextChanged += TextBoxCustomTextChanged;
			_textBoxCustom.GotFocus += TextBoxCustomGotFocus;

			var labelHint = new TextBlock
			{
				TextWrapping = TextWrapping.Wrap,
				Style = StiStoreColors.DialogLabelStyle,
				Text = StiLocalization.Get("Report", "RangeInfo")
			};
			labelHint.SetValue(Grid.ColumnSpanProperty, 2);

			gridRangeSelect.Children.Add(_radioButtonAll);
			gridRangeSelect.Children.AddToGrid(_radioButtonCurrentPage, 1);
			gridRangeSelect.Children.AddToGrid(_radioButtonPages, 2);
			gridRangeSelect.Children.AddToGrid(_textBoxCustom, 2, 1);
			gridRangeSelect.Children.AddToGrid(labelHint, 4);

			root.Children.Add(labelRangePage);
			root.Children.Add(gridRangeSelect);

			Content = root;
		}
		#endregion

		#region Events

		private void TextBoxCustomTextChanged(object sender, TextChangedEventArgs e)
		{
		    if (_lock)
				return;

			var text = _textBoxCustom.Text;
			var changed = false;
			var start = _textBoxCustom.SelectionStart;
			var i = 0;
			while (i < text.Length)
			{
				var ch = text[i];
				// Example: in "1-3, 5a" with the caret at 7, the 'a' at index 6 is removed,
				// leaving "1-3, 5" with the caret at 6.
				if (ch != ' ' && ch != '-' && ch != ',' && (ch < '0' || ch > '9'))
				{
					text = text.Remove(i, 1);
					changed = true;
					// A character removed before the caret moves the caret back by one.
					if (i < start) start--;
				}
				else
					i++;
			}

		    if (changed)
		    {
		        _lock = true;
		        // Caret position, taken before the text is replaced and moved back by the removed
		        // characters before it, is put back after, so the caret does not jump to the start.
                _textBoxCustom.Text = text;
                _textBoxCustom.SelectionStart = start;
                _lock = false;
		    }
		}

		private void TextBoxCustomGotFocus(object sender, RoutedEventArgs e)
		{
			_radioButtonPages.IsChecked = true;
		}
		#endregion

		public StiPagesRangeControl() => InitializeComponent();
	}
}
