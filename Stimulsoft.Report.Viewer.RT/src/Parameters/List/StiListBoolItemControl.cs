/*
 * A single editable row in a list of boolean parameter values: a True/False combo box plus a
 * remove button that asks the owning list control, reached through the ButtonListInfo, to drop
 * this row.
 */
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.RT.Helpers;
using System.Collections.Generic;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Stimulsoft.Helper.RT;
using Windows.UI.Xaml.Media.Imaging;
using TextBox = Windows.UI.Xaml.Controls.TextBox;

namespace Stimulsoft.Report.Viewer.RT.Parameters.List
{
    internal sealed class StiListBoolItemControl : UserControl, IStiListItemControl
    {
        #region Fields
        private Button _btRemove;
        private ComboBox _comboBox;
        private readonly ButtonListInfo _btInfo;
        #endregion

        #region Properties
        public object Value
        {
            // Index 0 is "True", so Value is true only when that entry is selected; "False" or no
            // selection gives false.
            get { return _comboBox.SelectedIndex == 0; }
        }
        #endregion

        #region Events
        private void BtRemoveClick(object sender, RoutedEventArgs e)
        {
            _btInfo.ButtonXControl.RemoveItem(this);
        }
        #endregion

        #region Methods
        private void InitializeComponent()
        {
            Margin = new Thickness(0, 2, 0, 2);

            var panel = new StackPanel {Orientation = Orientation.Horizontal};

            _comboBox = new ComboBox {Width = 200};
			_comboBox.Items.Add("True");
			_comboBox.Items.Add("False");

			var removeContentTextBlock = new TextBlock
			{
				FontFamily = new FontFamily("Segoe UI Symbol"),
				FontSize = 15,
				Text = "\uE0D9",
				Margin = new Thickness(-8, 0, -8, 0)
			}; 
			_btRemove = new Button
			{
				Margin = new Thickness(3, 0, 0, 0),
				Content = removeContentTextBlock,
				Style = StiStoreColors.DialogButtonStyle
			};
            _btRemove.Click += BtRemoveClick;

            panel.Children.Add(_comboBox);
            panel.Children.Add(_btRemove);

            Content = panel;
        }
        #endregion

		public StiListBoolItemControl(ButtonListInfo btInfo, StiDialogInfoItem infoItem)
        {
            _btInfo = btInfo;
            // The combo box must exist before its selection is set below.
            InitializeComponent();

            if (infoItem is StiBoolDialogInfoItem)
            {
                _comboBox.SelectedIndex = ((StiBoolDialogInfoItem) infoItem).Key ? 0 : 1;
            }
            else
            {
                // Items that aren't boolean dialog info items start on False.
                _comboBox.SelectedIndex = 1;
            }
        }
    }
}
