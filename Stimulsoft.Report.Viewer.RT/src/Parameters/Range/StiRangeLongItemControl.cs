/*
 * Lets the user enter a numeric range of byte, short, int or long type as two text boxes, with an
 * optional drop-down of predefined ranges. The variable's type is stored once, and both Value and
 * RequestFromUserType branch on it in the same order, so the reported request type always matches
 * the range object built. Ends are kept as text and parsed only when Value is read. As a result, a
 * drop-down pick, typed text and the initial value are all treated alike.
 */
namespace Stimulsoft.Report.Viewer.RT.Parameters.Range
{
    internal sealed class StiRangeLongItemControl : Windows.UI.Xaml.Controls.UserControl, IStiRangeItemControl
    {
        #region Fields
        /// <summary>
        /// The variable's declared range type, fixed at construction. Any type other than
        /// ByteRange, ShortRange or IntRange is treated as LongRange.
        /// </summary>
        private readonly System.Type _type;
        private Windows.UI.Xaml.Controls.TextBox _textBoxFrom;
        private Windows.UI.Xaml.Controls.TextBox _textBoxTo;
        private StiParameterDropDownButton _dropDownButton;
        #endregion

        #region Properties
        /// <summary>
        /// Each end is parsed with the TryParse of the selected width, and text that fails,
        /// including out-of-range numbers, yields 0. For example, with ByteRange, From "300" and To
        /// "42" give ByteRange(0, 42); with IntRange, From "abc" gives 0.
        /// </summary>
        public object Value
        {
            get
            {
                Stimulsoft.Report.Range result = null;

                if (_type == typeof(Stimulsoft.Report.ByteRange))
                {
                    byte from = 0;
                    byte to = 0;
                    byte.TryParse(_textBoxFrom.Text, out from);
                    byte.TryParse(_textBoxTo.Text, out to);
                    result = new Stimulsoft.Report.ByteRange(from, to);
                }
                else if (_type == typeof(Stimulsoft.Report.ShortRange))
                {
                    short from = 0;
                    short to = 0;
                    short.TryParse(_textBoxFrom.Text, out from);
                    short.TryParse(_textBoxTo.Text, out to);
                    result = new Stimulsoft.Report.ShortRange(from, to);
                }
                else if (_type == typeof(Stimulsoft.Report.IntRange))
                {
                    int from = 0;
                    int to = 0;
                    int.TryParse(_textBoxFrom.Text, out from);
                    int.TryParse(_textBoxTo.Text, out to);
                    result = new Stimulsoft.Report.IntRange(from, to);
                }
                else
                {
                    long from = 0;
                    long to = 0;
                    long.TryParse(_textBoxFrom.Text, out from);
                    long.TryParse(_textBoxTo.Text, out to);
                    result = new Stimulsoft.Report.LongRange(from, to);
                }

                return result;
            }
        }

        /// <summary>
        /// Checks types in the same order as Value, so an unrecognised type is reported as
        /// LongRange, matching the LongRange object Value builds.
        /// </summary>
        public StiRequestFromUserType RequestFromUserType
        {
            get
            {
                if (_type == typeof(Stimulsoft.Report.ByteRange)) return StiRequestFromUserType.ByteRange;
                else if (_type == typeof(Stimulsoft.Report.ShortRange)) return StiRequestFromUserType.ShortRange;
                else if (_type == typeof(Stimulsoft.Report.IntRange)) return StiRequestFromUserType.IntRange;
                else return StiRequestFromUserType.LongRange;
            }
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Writes the picked long ends as text, which Value reparses at the stored width. A long
        /// end outside that width becomes 0 at that point.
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

        /// <summary>
        /// The numeric input scope only sets the on-screen keyboard; it does not limit the text, so
        /// Value still has to handle non-numeric input.
        /// </summary>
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
                InputScope = Stimulsoft.Helper.RT.Helpers.StiInputScopeHelpers.Number
            };

            var labelTo = new Windows.UI.Xaml.Controls.TextBlock
            {
                Text = Stimulsoft.Base.Localization.StiLocalization.Get("PropertyMain", "RangeTo", true),
            };

            _textBoxTo = new Windows.UI.Xaml.Controls.TextBox
            {
                Margin = new Windows.UI.Xaml.Thickness(4, 0, 0, 0),
                Width = 200.0,
                InputScope = Stimulsoft.Helper.RT.Helpers.StiInputScopeHelpers.Number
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
        public StiRangeLongItemControl(Stimulsoft.Report.Dictionary.StiVariable variable)
        {
            // Stored before anything else so that the type branching in Value and
            // RequestFromUserType has a type to test.
            _type = variable.Type;

            this.InitializeComponent();

            var listRange = new System.Collections.Generic.List<StiDialogInfoRange>();
            // Entries registered under the variable's name take precedence over the variable's
            // dialog items; an entry that is not a List<string[]> leaves the list empty.
            if (Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal.Parameters.DataColumnsVariables != null &&
                Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var valuesList = Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as System.Collections.Generic.List<string[]>;
                if (valuesList != null)
                {
                    // Each array is read up to index 2, so it needs at least three elements.
                    foreach (var valuesArray in valuesList)
                    {
                        // Entries are from, label, to; an unparsable end becomes 0 instead of
                        // throwing.
                        long from, to;
                        if (!long.TryParse(valuesArray[0], out from)) from = 0;
                        if (!long.TryParse(valuesArray[2], out to)) to = 0;
                        var diRange = new StiDialogInfoRange(from, to, valuesArray[1]);
                        listRange.Add(diRange);
                    }
                }
            }
            else
            {
                // Items are requested as LongRange and cast to StiLongRangeDialogInfoItem whatever
                // the stored type is.
                var items = variable.DialogInfo.GetDialogInfoItems(typeof(Stimulsoft.Report.LongRange));
                foreach (var item in items)
                {
                    var rangeItem = (Stimulsoft.Report.Dictionary.StiLongRangeDialogInfoItem)item;
                    var diRange = new StiDialogInfoRange(rangeItem.From, rangeItem.To, rangeItem.Value);
                    listRange.Add(diRange);
                }
            }

            _dropDownButton.ListRanges = listRange;

            // An empty list hides the button and skips the handler, so picks can never change the
            // boxes.
            if (listRange.Count == 0)
                _dropDownButton.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
            else
                _dropDownButton.ItemChanged += this.DropDownButtonItemChanged;

            // Only the boxes become read-only here; the drop-down stays usable.
            if (!variable.DialogInfo.AllowUserValues)
            {
                _textBoxFrom.IsReadOnly = true;
                _textBoxTo.IsReadOnly = true;
            }

            var range = variable.ValueObject as Stimulsoft.Report.Range;
            // Without a Range value the boxes stay empty, and Value then parses both ends as 0.
            if (range == null) return;

            _textBoxFrom.Text = range.FromObject.ToString();
            _textBoxTo.Text = range.ToObject.ToString();
        }
        #endregion
    }
}
