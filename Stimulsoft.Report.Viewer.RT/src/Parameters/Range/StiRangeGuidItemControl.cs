/*
 * Lets the user enter a GUID range as two text boxes, with a "..." button beside each that fills
 * in a new random GUID and a drop-down of predefined ranges. The constructor builds the controls,
 * gathers the drop-down ranges, applies the variable's edit rules and then shows its current
 * value. Value parses the box text only when it is read, so typing, generating and picking from
 * the drop-down all feed the result through the same text.
 */
namespace Stimulsoft.Report.Viewer.RT.Parameters.Range
{
    internal sealed class StiRangeGuidItemControl : Windows.UI.Xaml.Controls.UserControl, IStiRangeItemControl
    {
        #region Fields
        private Windows.UI.Xaml.Controls.TextBox _textBoxFrom;
        private Windows.UI.Xaml.Controls.TextBox _textBoxTo;
        private Windows.UI.Xaml.Controls.Button _buttonNewGuidFrom;
        private Windows.UI.Xaml.Controls.Button _buttonNewGuidTo;
        private StiParameterDropDownButton _dropDownButton;
        #endregion

        #region Properties
        /// <summary>
        /// Parses both boxes on every read and caches nothing, so the result reflects whatever text
        /// is in the boxes at that moment.
        /// </summary>
        public object Value
        {
            get
            {
                var from = Stimulsoft.Report.RT.Helpers.StiGlobalHelper.StringToGuid(_textBoxFrom.Text);
                var to = Stimulsoft.Report.RT.Helpers.StiGlobalHelper.StringToGuid(_textBoxTo.Text);
                return new Stimulsoft.Report.GuidRange(from, to);
            }
        }
        public StiRequestFromUserType RequestFromUserType
        {
            get
            {
                return StiRequestFromUserType.GuidRange;
            }
        }
        #endregion

        #region Handlers
        /// <summary>
        /// A picked range overwrites both boxes with its ends as text, and Value parses that text
        /// back when read; a pick therefore takes effect only through the box contents.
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

        /// <summary>
        /// Replaces only the From box with a new random GUID in the default hyphenated 36-character
        /// form, which Value can parse back.
        /// </summary>
        void ButtonNewGuidFromClick(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            _textBoxFrom.Text = System.Guid.NewGuid().ToString();
        }

        void ButtonNewGuidToClick(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            _textBoxTo.Text = System.Guid.NewGuid().ToString();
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
                Margin = new Windows.UI.Xaml.Thickness(4, 0, 2, 0),
                Width = 200.0,
            };

            _buttonNewGuidFrom = new Windows.UI.Xaml.Controls.Button
            {
                Content = "...",
            };
            _buttonNewGuidFrom.Click += this.ButtonNewGuidFromClick;

            var labelTo = new Windows.UI.Xaml.Controls.TextBlock
            {
                Text = Stimulsoft.Base.Localization.StiLocalization.Get("PropertyMain", "RangeTo", true),
            };

            _textBoxTo = new Windows.UI.Xaml.Controls.TextBox
            {
                Margin = new Windows.UI.Xaml.Thickness(4, 0, 0, 0),
                Width = 200.0,
            };

            _buttonNewGuidTo = new Windows.UI.Xaml.Controls.Button
            {
                Margin = new Windows.UI.Xaml.Thickness(2, 0, 3, 0),
                Content = "...",
            };
            _buttonNewGuidTo.Click += this.ButtonNewGuidToClick;

            _dropDownButton = new StiParameterDropDownButton();

            panelContent.Children.Add(labelFrom);
            panelContent.Children.Add(_textBoxFrom);
            panelContent.Children.Add(_buttonNewGuidFrom);
            panelContent.Children.Add(labelTo);
            panelContent.Children.Add(_textBoxTo);
            panelContent.Children.Add(_buttonNewGuidTo);
            panelContent.Children.Add(_dropDownButton);

            base.Content = panelContent;

            labelTo.Style = Stimulsoft.Helper.RT.StiStoreColors.DialogLabelStyle;
            labelFrom.Style = Stimulsoft.Helper.RT.StiStoreColors.DialogLabelStyle;
            _buttonNewGuidFrom.Style = Stimulsoft.Helper.RT.StiStoreColors.DialogButtonStyle;
            _buttonNewGuidTo.Style = Stimulsoft.Helper.RT.StiStoreColors.DialogButtonStyle;
        }

        #region Ctor
        public StiRangeGuidItemControl(Stimulsoft.Report.Dictionary.StiVariable variable)
        {
            // Runs first because every later step sets properties on the boxes, buttons and
            // drop-down that it creates.
            this.InitializeComponent();

            var listRange = new System.Collections.Generic.List<StiDialogInfoRange>();
            // Entries registered under the variable's name take precedence over the variable's own
            // dialog items. If such an entry exists but is not a List<string[]>, the list stays
            // empty and the dialog items are not used.
            if (Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal.Parameters.DataColumnsVariables != null &&
                Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal.Parameters.DataColumnsVariables.ContainsKey(variable.Name))
            {
                var valuesList = Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal.Parameters.DataColumnsVariables[variable.Name] as System.Collections.Generic.List<string[]>;
                if (valuesList != null)
                {
                    foreach (var valuesArray in valuesList)
                    {
                        // Each entry is read as from, label, to: index 0 and 2 are the ends, index
                        // 1 is the shown value. An end that is blank or not a GUID becomes
                        // Guid.Empty, as in the boxes.
                        var from = Stimulsoft.Report.RT.Helpers.StiGlobalHelper.StringToGuid(valuesArray[0]);
                        var to = Stimulsoft.Report.RT.Helpers.StiGlobalHelper.StringToGuid(valuesArray[2]);
                        var diRange = new StiDialogInfoRange(from, to, valuesArray[1]);
                        listRange.Add(diRange);
                    }
                }
            }
            else
            {
                var items = variable.DialogInfo.GetDialogInfoItems(typeof(Stimulsoft.Report.GuidRange));
                foreach (var item in items)
                {
                    var rangeItem = (Stimulsoft.Report.Dictionary.StiGuidRangeDialogInfoItem)item;
                    var diRange = new StiDialogInfoRange(rangeItem.From, rangeItem.To, rangeItem.Value);
                    listRange.Add(diRange);
                }
            }

            _dropDownButton.ListRanges = listRange;

            // With no ranges the button is hidden and no handler is attached, so nothing can fill
            // the boxes from the drop-down.
            if (listRange.Count == 0)
                _dropDownButton.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
            else
                _dropDownButton.ItemChanged += this.DropDownButtonItemChanged;

            // Without user values the boxes are read-only and both generator buttons are hidden.
            // The drop-down and the initial value are then the only ways text reaches the boxes.
            if (!variable.DialogInfo.AllowUserValues)
            {
                _textBoxFrom.IsReadOnly = true;
                _textBoxTo.IsReadOnly = true;
                _buttonNewGuidFrom.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                _buttonNewGuidTo.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
            }

            // A value that is not a Range leaves both boxes empty.
            var range = variable.ValueObject as Stimulsoft.Report.Range;
            if (range != null)
            {
                _textBoxFrom.Text = range.FromObject.ToString();
                _textBoxTo.Text = range.ToObject.ToString();
            }
        }
        #endregion
    }
}
