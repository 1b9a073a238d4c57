/*
 * Shows one input control for each report variable that asks the user for a value, and on submit
 * copies the entered values back into the report and renders it. OnNavigatedTo takes the report
 * from the navigation parameter and calls CreateParametersPanel, which picks a control class from
 * each variable's type and passes the controls to PlaceComponentsOnPanel to arrange them in
 * numbered columns. The _controlVariables map, keyed by variable name, links that build step to
 * the submit path: BtSubmitClick runs CheckVariablesAsync, which writes each value through
 * SetNewVariableValueAsync before RenderAsync. Reset builds a fresh set of controls from the
 * variables as they stand.
 */
#region Using
using Stimulsoft.Base.Drawing;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report.Engine;
using Stimulsoft.Report.Viewer.RT.Helpers;
using Stimulsoft.Report.Viewer.RT.Parameters.Range;
using Stimulsoft.Report.Viewer.RT.Parameters.List;
using Stimulsoft.Report.Viewer.RT.Parameters.Value;
using Stimulsoft.Helper.RT;
using Stimulsoft.Base.RT.Extensions;
using Windows.ApplicationModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.UI.Xaml.Media.Imaging;
using System;
using Stimulsoft.Helper.RT.PageNavigation;
using Stimulsoft.Helper.RT.MessageBox;
using Windows.UI.Xaml.Controls.Primitives;
using System.Reflection;
using Windows.UI.Xaml.Navigation;
using Stimulsoft.Report.Dictionary;
#endregion

namespace Stimulsoft.Report.Viewer.RT.Parameters
{
    internal sealed partial class StiParametersPage : StiPageNavigation
    {
        #region Variables
        /// <summary>
        /// Set only from the navigation parameter in OnNavigatedTo, so it stays null until then;
        /// BtSubmitClick checks for null before doing anything.
        /// </summary>
        private StiReport _report = null;

        /// <summary>
        /// Replaced on every CreateParametersPanel call. CheckVariablesAsync reads its keys back
        /// out, so only variables that got a control here are written on submit. Because Add is
        /// used, two requested variables with the same Name make the build throw ArgumentException.
        /// </summary>
        private Dictionary<string, UserControl> _controlVariables = null;
        #endregion

        #region Properties
        protected override Grid RootGrid
        {
            get
            {
                return gridRoot;
            }
        }

        /// <summary>
        /// Also used as the title of the error message box in BtSubmitClick.
        /// </summary>
        protected override string HeaderText
        {
            get
            {
                return StiLocalization.Get("FormViewer", "Parameters");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the page XAML at most once, guarded by _contentLoaded, and binds the named
        /// elements to fields. The constructor calls it before InitTheme and Localize, which read
        /// appBar and the buttons.
        /// </summary>
        private void StiInitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;

            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Parameters/StiParametersPage.xaml"), ComponentResourceLocation.Nested);
            appBar = (AppBar)FindName("appBar");
            buttonReset = (Stimulsoft.Helper.RT.Controls.StiButton)FindName("buttonReset");
            buttonSubmit = (Stimulsoft.Helper.RT.Controls.StiButton)FindName("buttonSubmit");
            gridRoot = (Grid)FindName("gridRoot");
            requestFromUserScrollPanel = (ScrollViewer)FindName("requestFromUserScrollPanel");
            loadingControl = (Stimulsoft.Helper.RT.Controls.StiLoadingControl)FindName("loadingControl");
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // The parameter must be a StiReport, otherwise the cast throws InvalidCastException. A
            // null parameter leaves _report null, and CreateParametersPanel then fails at
            // _report.Dictionary.
            _report = (StiReport) e.Parameter;

            // Must be created before CreateParametersPanel, which calls Clear on it rather than
            // creating it.
            StiViewerHelperInternal.Parameters.DataColumnsVariables = new Dictionary<string, object>();
            CreateParametersPanel();
        }

        /// <summary>
        /// Builds the numbered caption: the alias when it is set and differs from the name,
        /// otherwise the name. Example: Name "d1", Alias "Start date", index 3 gives "3. Start
        /// date". With an empty alias it gives "3. d1".
        /// </summary>
        private static TextBlock GetNameVariable(StiVariable variable, int index)
        {
            string name = null;
            if (variable.Name == variable.Alias) name = variable.Name;
            else name = !string.IsNullOrEmpty(variable.Alias) ? variable.Alias : variable.Name;

            return new TextBlock
            {
                Style = StiStoreColors.DialogLabelStyle,
                Margin = new Thickness(0, 0, 10, 0),
                Text = index + ". " + name
            };
        }

        private void CreateParametersPanel()
        {
            _controlVariables = new Dictionary<string, UserControl>();

            // Removes the old layout before any new control is built, so a failure further down
            // leaves an empty panel.
            requestFromUserScrollPanel.Content = null;
            StiViewerHelperInternal.Parameters.DataColumnsVariables.Clear();

            // The dictionary is connected only while the item lists of the variables are filled,
            // and disconnected right after, even when filling them throws.
            _report.Dictionary.Connect();
            try
            {
                // Fills the item lists the controls will offer, so this must finish before any
                // control is constructed below.
                StiVariableHelper.FillItemsOfVariables(_report);
            }
            finally
            {
                _report.Dictionary.Disconnect();
            }

            // Controls are kept per variable so the layout step can pair each one with its label
            // in dictionary order.
            Dictionary<StiVariable, UserControl> controls = new Dictionary<StiVariable, UserControl>();
            List<StiVariable> labels = new List<StiVariable>();

            foreach (StiVariable variable in _report.Dictionary.Variables)
            {
                // Variables that are not requested, or whose type is object or byte[], get no
                // control and are never written on submit.
                if (!variable.RequestFromUser || variable.Type == typeof(object) || variable.Type == typeof(byte[])) continue;

                UserControl controlVariable = null;

                #region Range types
                // Only types whose direct base class is Range take this branch. Float, Double and
                // Decimal ranges share the double control, and Byte, Short, Int and Long ranges
                // share the long control. Any other Range type leaves controlVariable null.
                if (variable.Type.GetTypeInfo().BaseType == typeof(Stimulsoft.Report.Range))
                {
                    if (variable.Type == typeof(DateTimeRange))
                        controlVariable = new StiRangeDateTimeItemControl(variable);

                    else if (variable.Type == typeof(TimeSpanRange))
                        controlVariable = new StiRangeTimeSpanItemControl(variable);

                    else if (variable.Type == typeof(CharRange))
                        controlVariable = new StiRangeCharItemControl(variable);

                    else if (variable.Type == typeof(FloatRange) ||
                        variable.Type == typeof(DoubleRange) ||
                        variable.Type == typeof(DecimalRange))
                        controlVariable = new StiRangeDoubleItemControl(variable);

                    else if (variable.Type == typeof(GuidRange))
                        controlVariable = new StiRangeGuidItemControl(variable);

                    else if (variable.Type == typeof(StringRange))
                        controlVariable = new StiRangeStringItemControl(variable);

                    else if (variable.Type == typeof(ByteRange) ||
                        variable.Type == typeof(ShortRange) ||
                        variable.Type == typeof(IntRange) ||
                        variable.Type == typeof(LongRange))
                        controlVariable = new StiRangeLongItemControl(variable);
                }
                #endregion

                #region List types
                else
                {
                    // The starting value of listType only matters when a match sets it. When
                    // isList turns false, listType is ignored.
                    bool isList = true;
                    StiListType listType = StiListType.DateTimeList;
                    if (variable.Type == typeof(DateTimeList)) listType = StiListType.DateTimeList;
                    else if (variable.Type == typeof(TimeSpanList)) listType = StiListType.TimeSpanList;
                    else if (variable.Type == typeof(CharList)) listType = StiListType.CharList;
                    else if (variable.Type == typeof(ByteList)) listType = StiListType.ByteList;
                    else if (variable.Type == typeof(FloatList)) listType = StiListType.FloatList;
                    else if (variable.Type == typeof(DoubleList)) listType = StiListType.DoubleList;
                    else if (variable.Type == typeof(DecimalList)) listType = StiListType.DecimalList;
                    else if (variable.Type == typeof(GuidList)) listType = StiListType.GuidList;
                    else if (variable.Type == typeof(StringList)) listType = StiListType.StringList;
                    else if (variable.Type == typeof(ShortList)) listType = StiListType.ShortList;
                    else if (variable.Type == typeof(IntList)) listType = StiListType.IntList;
                    else if (variable.Type == typeof(LongList)) listType = StiListType.LongList;
                    else if (variable.Type == typeof(BoolList)) listType = StiListType.BoolList;
                    else isList = false;

                    // Every list type uses the same button control, told which element type it
                    // holds.
                    if (isList)
                        controlVariable = new StiListButtonXControl(listType, variable);

                    #endregion

                    else
                    {
                        #region Value types
                        // Each value type is matched together with its nullable form. Any type not
                        // listed, for example int or long, falls to the long control at the end.
                        if (variable.Type == typeof(bool) || variable.Type == typeof(bool?))
                            controlVariable = new StiValueBoolItemControl(variable);

                        else if (variable.Type == typeof(char) || variable.Type == typeof(char?))
                            controlVariable = new StiValueCharItemControl(variable);

                        else if (variable.Type == typeof(TimeSpan) || variable.Type == typeof(TimeSpan?))
                            controlVariable = new StiValueTimeSpanItemControl(variable);

                        else if (variable.Type == typeof(DateTime) || variable.Type == typeof(DateTime?))
                            controlVariable = new StiValueDateTimeItemControl(variable);

                        else if (variable.Type == typeof(float) ||
                            variable.Type == typeof(double) ||
                            variable.Type == typeof(decimal) ||
                            variable.Type == typeof(float?) ||
                            variable.Type == typeof(double?) ||
                            variable.Type == typeof(decimal?))
                            controlVariable = new StiValueDoubleItemControl(variable);

                        else if (variable.Type == typeof(Guid) || variable.Type == typeof(Guid?))
                            controlVariable = new StiValueGuidItemControl(variable);

                        else if (variable.Type == typeof(System.Drawing.Image) ||
                            variable.Type == typeof(System.Drawing.Bitmap) ||
                            variable.Type == typeof(WriteableBitmap))
                            controlVariable = new StiValueImageItemControl(variable);

                        else if (variable.Type == typeof(string))
                            controlVariable = new StiValueStringItemControl(variable);

                        else
                            controlVariable = new StiValueLongItemControl(variable);
                        #endregion
                    }
                }

                // Only the range branch can leave this null, for a Range type with no matching
                // control.
                if (controlVariable == null) continue;

                controls.Add(variable, controlVariable);
                labels.Add(variable);
                _controlVariables.Add(variable.Name, controlVariable);
            }

            // The layout depends on the scroll panel's current ActualHeight, so rebuilding after a
            // resize can give a different column split.
            requestFromUserScrollPanel.Content = PlaceComponentsOnPanel(labels, controls);
        }

        /// <summary>
        /// For each name that has a control, the value is read through the interface that matches
        /// the variable's kind. It is then written both to ValueObject and to the report indexer.
        /// Variables are handled one after another, each awaiting its write.
        /// </summary>
        private async Task CheckVariablesAsync()
        {
            if (_controlVariables != null)
            {
                foreach (string name in _controlVariables.Keys)
                {
                    // A name that no longer resolves to a variable is skipped.
                    StiVariable variable = _report.Dictionary.Variables[name];
                    if (variable != null)
                    {
                        object value = null;
                        if (variable.Type.GetTypeInfo().BaseType == typeof(Stimulsoft.Report.Range))
                        {
                            var rangeUserControl = _controlVariables[name] as IStiRangeItemControl;
                            if (rangeUserControl != null)
                            {
                                value = rangeUserControl.Value;
                                variable.ValueObject = value;
                                _report[name] = value;
                            }
                        }
                        else
                        {
                            var listUserControl = _controlVariables[name] as StiListButtonXControl;
                            if (listUserControl != null)
                            {
                                value = listUserControl.GetResult();
                                variable.ValueObject = value;
                                _report[name] = value;
                            }

                            else
                            {
                                var userControlTypeValueItem = _controlVariables[name] as IStiValueItemControl;
                                if (userControlTypeValueItem != null)
                                {
                                    value = userControlTypeValueItem.Value;
                                    variable.ValueObject = value;
                                    _report[name] = value;
                                }
                            }
                        }
                        // Runs even when the control did not match the expected interface. In that
                        // case value is still null and null is written.
                        await SetNewVariableValueAsync(variable, name, value);
                    }
                }
            }
        }

        /// <summary>
        /// A WriteableBitmap is replaced by the string from StiImageConverter before it is stored.
        /// Any other value is stored unchanged, overwriting what CheckVariablesAsync just set.
        /// </summary>
        private async Task SetNewVariableValueAsync(StiVariable variable, string name, object value)
        {
            var writeableBitmap = value as WriteableBitmap;
            if (writeableBitmap != null)
            {
                var string64 = await StiImageConverter.ImageToStringAsync(writeableBitmap);
                variable.ValueObject = string64;
                _report[name] = string64;
            }
            else
            {
                variable.ValueObject = value;
                _report[name] = value;
            }
        }

        private Grid PlaceComponentsOnPanel(List<StiVariable> labels, Dictionary<StiVariable, UserControl> controls)
        {
            // Gives the number of value rows that fit in one column. Example: a height of 500
            // gives (500 - 60) / 40 = 11. Any height below 100 gives 0 or less, so every value
            // control then starts its own column.
            int rowsPerColumn = (int)((requestFromUserScrollPanel.ActualHeight - 60) / 40);

            // Row 0, 45 px high, holds the "Column N" captions and the divider tops. Row 1 holds
            // the column content.
            var grid = new Grid { Margin = new Thickness(10, 0, 4, 0) };
            grid.RowDefinitions.AddToGrid(45, GridUnitType.Pixel);
            grid.RowDefinitions.Add(new RowDefinition());

            // Starts at -1 so the first added column gets index 0.
            int columnNum = -1;

            // Numbers the visible columns. Divider columns do not advance it.
            int valueCount = 1;

            int rowsInColumn = 0;
            int parameterNumber = 0;

            Grid gridColumn = null;
            foreach (StiVariable variable in controls.Keys)
            {
                UserControl control = controls[variable];
                TextBlock label = GetNameVariable(variable, ++parameterNumber);

                // A list control always takes a whole column, with its label in a 25 px row above
                // it. Example with rowsPerColumn 2 and the order A, B, C (values) then L (list): A
                // and B fill Column 1, C opens Column 2 after a divider, and L opens Column 3
                // after another divider, giving 5 grid columns.
                if (control is StiListButtonXControl)
                {
                    // A 40 px divider column goes between any two content columns, but never
                    // before the first.
                    if (grid.ColumnDefinitions.Count > 0)
                    {
                        //Add Divide Border
                        grid.ColumnDefinitions.AddToGrid(40, GridUnitType.Pixel);
                        columnNum++;
                        Border divideBorder = new Border
                        {
                            HorizontalAlignment = HorizontalAlignment.Center,
                            Width = 2,
                            Margin = new Thickness(0, 0, 0, 20),
                            Background = StiStoreColors.DialogLabelForeground
                        };
                        // The divider spans both rows, so it runs from the caption row down
                        // through the content.
                        divideBorder.SetValue(Grid.RowSpanProperty, 2);
                        grid.Children.AddToGrid(divideBorder, 0, columnNum);
                    }

                    grid.ColumnDefinitions.AddToGrid(1, GridUnitType.Auto);
                    columnNum++;
                    gridColumn = new Grid();
                    gridColumn.RowDefinitions.AddToGrid(25, GridUnitType.Pixel);
                    gridColumn.RowDefinitions.Add(new RowDefinition());
                    gridColumn.Children.Add(label);
                    gridColumn.Children.AddToGrid(control, 1, 0);
                    grid.Children.AddToGrid(gridColumn, 1, columnNum);

                    //Add Column Number
                    var columnLabel = new TextBlock
                    {
                        Style = StiStoreColors.DialogCategoryTextBlockStyle,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        Text = $"{StiLocalization.Get("PropertyMain", "Column")} {valueCount++}"
                    };
                    grid.Children.AddToGrid(columnLabel, 0, columnNum);

                    // Cleared so the next value control opens a new column instead of adding rows
                    // under the list.
                    gridColumn = null;
                }
                else
                {
                    // A full column is dropped here so that the next block starts a new one.
                    // rowsInColumn is reset only when a new column is made.
                    if (rowsInColumn >= rowsPerColumn) gridColumn = null;
                    if (gridColumn == null)
                    {
                        gridColumn = new Grid();
                        gridColumn.ColumnDefinitions.AddToGrid(1, GridUnitType.Auto);
                        gridColumn.ColumnDefinitions.AddToGrid(1, GridUnitType.Auto);

                        if (grid.ColumnDefinitions.Count > 0)
                        {
                            //Add Divide Border
                            grid.ColumnDefinitions.AddToGrid(40, GridUnitType.Pixel);
                            columnNum++;
                            Border divideBorder = new Border
                            {
                                HorizontalAlignment = HorizontalAlignment.Center,
                                Width = 2,
                                Margin = new Thickness(0, 0, 0, 20),
                                Background = StiStoreColors.DialogLabelForeground
                            };
                            divideBorder.SetValue(Grid.RowSpanProperty, 2);
                            grid.Children.AddToGrid(divideBorder, 0, columnNum);
                        }

                        grid.ColumnDefinitions.AddToGrid(1, GridUnitType.Auto);
                        columnNum++;
                        grid.Children.AddToGrid(gridColumn, 1, columnNum);

                        //Add Column Number
                        var columnLabel = new TextBlock
                        {
                            Style = StiStoreColors.DialogCategoryTextBlockStyle,
                            VerticalAlignment = VerticalAlignment.Center,
                            HorizontalAlignment = HorizontalAlignment.Center,
                            Text = $"{StiLocalization.Get("PropertyMain", "Column")} {valueCount++}"
                        };
                        grid.Children.AddToGrid(columnLabel, 0, columnNum);

                        rowsInColumn = 0;
                    }
                    // Each value gets an auto-height row, with its label in the left cell and its
                    // control in the right one.
                    gridColumn.RowDefinitions.AddToGrid(1, GridUnitType.Auto);
                    gridColumn.Children.AddToGrid(label, rowsInColumn, 0);
                    gridColumn.Children.AddToGrid(control, rowsInColumn, 1);
                    rowsInColumn++;
                }
            }
            // With no controls no columns exist, and the line is skipped, leaving only the empty
            // two-row grid.
            if (grid.ColumnDefinitions.Count > 0)
            {
                //Add bottom line
                var borderLine = new Border
                {
                    VerticalAlignment = VerticalAlignment.Bottom,
                    Margin = new Thickness(0, 0, 0, 5),
                    Height = 2,
                    Background = StiStoreColors.DialogLabelForeground
                };
                // No row is set, so the line sits at the bottom of the caption row, under the
                // column captions and across every column.
                borderLine.SetValue(Grid.ColumnSpanProperty, grid.ColumnDefinitions.Count);

                grid.Children.Add(borderLine);
            }

            return grid;
        }

        private void Localize()
        {
            // Sets the accessible names of the icon buttons that screen readers announce.
            AutomationProperties.SetName(buttonReset, StiLocalization.GetEx("Wizards", "Reset"));
            AutomationProperties.SetName(buttonSubmit, StiLocalization.Get("Buttons", "Submit"));
        }

        private void InitTheme()
        {
            appBar.Background = StiStoreColors.AppBarBackground;
            appBar.BorderBrush = StiStoreColors.HeaderBrush;
        }

        /// <summary>
        /// Drops the page's references to its named elements and content. After this, the progress
        /// helpers and the submit handler would hit null fields.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();

            loadingControl = null;
            buttonReset = null;
            buttonSubmit = null;
            appBar = null;
            BottomAppBar = null;
            requestFromUserScrollPanel = null;
            gridRoot = null;
            Content = null;
        }
        #endregion

        #region Events
        private void ShowProgressBar()
        {
            // Disabling the panel blocks edits to the controls while values are written and the
            // report renders.
            requestFromUserScrollPanel.IsEnabled = false;
            loadingControl.Show();
        }

        private void HideProgressBar()
        {
            requestFromUserScrollPanel.IsEnabled = true;
            loadingControl.Hide();
        }

        /// <summary>
        /// async void is used because this is an event handler, so an exception thrown after an
        /// await can't be caught by the caller: a failed write or render is shown here and the
        /// page stays.
        /// </summary>
        private async void BtSubmitClick(object sender, RoutedEventArgs e)
        {
            if (_report != null)
            {
                ShowProgressBar();
                try
                {
                    // Awaiting a short delay hands control back to the UI loop, giving it a chance
                    // to draw the disabled panel and loading control before the work starts.
                    await Task.Delay(20);
                    await CheckVariablesAsync();
                    await _report.RenderAsync();
                }
                catch (Exception ex)
                {
                    HideProgressBar();
                    await StiMessageBox.ShowAsync(ex.Message, HeaderText, StiMessageBoxButton.Ok);
                    // Returning here skips LockGoBack, so the user stays on the page with the
                    // entered values still in the controls.
                    return;
                }
                HideProgressBar();
                // Reached only after every value was written and rendering finished without an
                // exception.
                LockGoBack(true);
            }
        }

        private void BtResetClick(object sender, RoutedEventArgs e)
        {
            // Rebuilds every control from the variables' current values, reconnecting the
            // dictionary to refill item lists. This discards anything typed since the last submit.
            CreateParametersPanel();
        }
        #endregion

        #region Constructors
        public StiParametersPage()
        {
            StiInitializeComponent();
            // In the designer the page stops after loading its XAML, skipping theme colours and
            // localized names.
            if (DesignMode.DesignModeEnabled) return;

            InitTheme();
            Localize();
        }
        #endregion
    }
}
