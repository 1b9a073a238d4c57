/*
 * Lets the user enter a text range as two text boxes, with an optional drop-down of predefined
 * ranges. The constructor collects the ranges, applies the read-only rule and shows the current
 * value. Value wraps the box texts as they are, so the boxes hold the range exactly as it will be
 * returned.
 */
namespace Stimulsoft.Report.Viewer.RT.Parameters.Range
{
    internal sealed class StiRangeStringItemControl : Windows.UI.Xaml.Controls.UserControl, IStiRangeItemControl
    {
        #region Fields
        private Windows.UI.Xaml.Controls.TextBox _textBoxFrom;
        private Windows.UI.Xaml.Controls.TextBox _textBoxTo;
        private StiParameterDropDownButton _dropDownButton;
        #endregion

        #region Properties
        /// <summary>
        /// Returns the texts unchanged, with no trimming or ordering, so empty boxes give two empty
        /// strings and From may sort after To.
        /// </summary>
        public object Value
        {
            get
            {
                return new Stimulsoft.Report.StringRange(_textBoxFrom.Text, _textBoxTo.Text);
            }
        }
        public StiRequestFromUserType RequestFromUserType
        {
            get
            {
                return StiRequestFromUserType.StringRange;
            }
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Copies the picked ends into the boxes as text; since Value does no parsing, a pick comes
        /// back exactly as shown.
        /// </summary>
        private void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
        {
            var dialogRange = e.NewValue as StiDialogInfoRange;

            if (dialogRange != null)
            {
                _textBoxFrom.Text = dialogRange.From.ToString();
                _textBoxTo.Text = dialogRange.To.ToString();
            }
        }
        #endregion

        private void InitializeComponent()
        {
            base.Margin = new Windows.UI.Xaml.Thickness(0, 2, 0, 2);

            var panelContent = new Windows.UI.Xaml.Controls.StackPanel
            {
                Orientation = Windows.UI.Xaml.Controls.Orientation.Horizontal
            };

            var labelFrom = new Windows.UI.Xaml.Controls.TextBlock
            {
                Text = Stimulsoft.Base.Localization.StiLocalization.Get("PropertyMain", "RangeFrom", true),
            };

            _textBoxFrom = new Windows.UI.Xaml.Controls.TextBox
            {
                Margin = new Windows.UI.Xaml.Thickness(4, 0, 4, 0),
                Width = 200.0,
            };

            var labelTo = new Windows.UI.Xaml.Controls.TextBlock
            {
                Text = Stimulsoft.Base.Localization.StiLocalization.Get("PropertyMain", "RangeTo", true),
            };

            _textBoxTo = new Windows.UI.Xaml.Controls.TextBox
            {
                Margin = new Windows.UI.Xaml.Thickness(4, 0, 0, 0),
                Width = 200.0,
            };

            _dropDownButton = new StiParameterDropDownButton
            {
                Margin = new Windows.UI.Xaml.Thickness(3, 0, 0, 0)
            };

            panelContent.Children.Add(labelFrom);
            panelContent.Children.Add(_textBoxFrom);
            panelContent.Children.Add(labelTo);
            panelContent.Children.Add(_textBoxTo);
            panelContent.Children.Add(_dropDownButton);

            base.Content = panelContent;

            labelTo.Style = Stimulsoft.Helper.RT.StiStoreColors.DialogLabelStyle;
            labelFrom.Style = Stimulsoft.Helper.RT.StiStoreColors.DialogLabelStyle;
        }

        #region Ctor
        public StiRangeStringItemControl(Stimulsoft.Report.Dictionary.StiVariable variable)
        {
            this.InitializeComponent();

            var listRange = new System.Collections.Generic.List<StiDialogInfoRange>();
            // Data-column entries win over dialog items. Each array, read up to index 2, needs at
            // least three elements, and its strings are used without conversion.
            if (Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal.Parameters.DataColumnsVariables != null &&
                Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var valuesList = Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as System.Collections.Generic.List<string[]>;
                if (valuesList != null)
                {
                    foreach (var valuesArray in valuesList)
                    {
                        var diRange = new StiDialogInfoRange(valuesArray[0], valuesArray[2], valuesArray[1]);
                        listRange.Add(diRange);
                    }
                }
            }
            else
            {
                var items = variable.DialogInfo.GetDialogInfoItems(typeof(Stimulsoft.Report.StringRange));
                foreach (var item in items)
                {
                    var rangeItem = (Stimulsoft.Report.Dictionary.StiStringRangeDialogInfoItem)item;
                    var diRange = new StiDialogInfoRange(rangeItem.From, rangeItem.To, rangeItem.Value);
                    listRange.Add(diRange);
                }
            }

            _dropDownButton.ListRanges = listRange;

            if (listRange.Count == 0)
                _dropDownButton.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
            else
                _dropDownButton.ItemChanged += this.DropDownButtonItemChanged;

            // Only the boxes become read-only; a visible drop-down can still replace their text.
            if (!variable.DialogInfo.AllowUserValues)
            {
                _textBoxFrom.IsReadOnly = true;
                _textBoxTo.IsReadOnly = true;
            }

            var range = variable.ValueObject as Stimulsoft.Report.Range;
            // A value that is not a Range leaves both boxes empty.
            if (range == null) return;

            _textBoxFrom.Text = range.FromObject.ToString();
            _textBoxTo.Text = range.ToObject.ToString();
        }
        #endregion
    }
}
