/*
 * Lets a user supply an image value for a report variable in a parameters panel. A bordered box
 * shows the picture, and next to it sit a drop-down of images from the variable's dialog info, a
 * button that loads a PNG, BMP or JPG file, a button that clears the picture, and a "not assigned"
 * check box. The variable constructor stores the variable's string, which is decoded into the box
 * only when the control is loaded. Whatever the box shows is what Value returns, unless the check
 * box is ticked, in which case Value is null.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;
using System;
using Windows.UI.Xaml.Media;
using Windows.Storage.Streams;
using Windows.UI.Xaml.Shapes;
using Stimulsoft.Report;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report.Dictionary;
using Windows.UI.Xaml.Automation.Peers;
using Windows.Storage.Pickers;
using Windows.Storage;
using Windows.UI.Xaml.Input;



namespace Stimulsoft.Report.Viewer.RT.Parameters.Value
{
	/// <summary>
	/// Implements IStiValueItemControl, so callers read the chosen image through Value and learn
	/// the expected kind through RequestFromUserType.
	/// </summary>
	internal sealed class StiValueImageItemControl : UserControl, IStiValueItemControl
	{
        #region Fields
        /// <summary>
        /// Holds the variable's undecoded image string from construction until the first Loaded
        /// event.
        /// </summary>
        private string _imageStr;
        private Windows.UI.Xaml.Controls.Image _pictureBox;
        private Border _border;
        private StiParameterDropDownButton _dropDownButton;
        private Button _btOpen;
        private Button _btRemove;
        private CheckBox _checkBoxNotAssigned;
        #endregion

        #region StiValueItemControl override

        public object Value
        {
            get
            {
                // An explicit check is needed because IsChecked is a nullable bool, so a null
                // (indeterminate) state counts as not checked and the picture is returned.
                if (this._checkBoxNotAssigned.IsChecked == true)
                    return null;
                else
                    return this._pictureBox.Source as WriteableBitmap;
            }
        }

        public StiRequestFromUserType RequestFromUserType
        {
            get
            {
                // Always Image, whatever variable this control was built from.
                return StiRequestFromUserType.Image;
            }
        }
        #endregion

		
		public StiValueImageItemControl()
		{            
            // Builds all child controls; the variable constructor chains here, so the fields exist
            // before it touches the drop-down.
            this.InitializeComponent();
		}

        /// <summary>
        /// Shows the variable's image (its Base64 text) once loaded, and offers the images of its
        /// dialog info in the drop-down.
        /// </summary>
        public StiValueImageItemControl(StiVariable variable) : this()
        {
            // ValueObject is used when it is a string; otherwise the variable's Value text is
            // used.
            this._imageStr = variable.ValueObject as string ?? variable.Value;
            this.Loaded += StiValueImageItemControlLoaded;

            var listValues = new System.Collections.Generic.List<StiDialogInfoValue>();
            // Only string items are taken; each key holds image text that
            // DropDownButtonItemChanged decodes when the item is chosen.
            foreach (var item in variable.DialogInfo.GetDialogInfoItems(typeof(string)))
                listValues.Add(new StiDialogInfoValue(item.KeyObject, item.Value));
            this._dropDownButton.ListValues = listValues;
            // With no items the button is hidden and its ItemChanged handler is never attached.
            if (listValues.Count == 0) this._dropDownButton.Visibility = Visibility.Collapsed;
            else this._dropDownButton.ItemChanged += DropDownButtonItemChanged;
        }

        #region Methods
        /// <summary>
        /// Children go into one horizontal panel in this order: picture box, drop-down, open
        /// button, remove button, check box.
        /// </summary>
        private void InitializeComponent()
        {
            this.Margin = new Thickness(0, 2, 0, 2);

            var panel = new StackPanel
            {
                Orientation = Orientation.Horizontal
            };

            this._pictureBox = new Windows.UI.Xaml.Controls.Image();
            this._border = new Border
            {
                Width = 150,
                Height = 32,
                BorderThickness = new Thickness(1),
                Child = this._pictureBox,
                BorderBrush = StiStoreColors.DialogLabelForeground,
                Background = Brushes.White
            };

            this._dropDownButton = new StiParameterDropDownButton
            {
                Margin = new Thickness(3, 0, 3, 0)
            };

            var openText = new TextBlock
            {
                FontFamily = new FontFamily("Segoe UI Symbol"),
                FontSize = 15,
                Text = "\uE188",
                Margin = new Thickness(-8, 0, -8, 0)
            };
            this._btOpen = new Button
            {
                Content = openText,
                Style = StiStoreColors.DialogButtonStyle
            };
            this._btOpen.Click += BtLoadImageVariableClick;

            var removeText = new TextBlock
            {
                FontFamily = openText.FontFamily,
                FontSize = 15,
                Text = "\uE0D9",
                Margin = new Thickness(-8, 0, -8, 0)
            };
            this._btRemove = new Button
            {
                Margin = new Thickness(1, 0, 3, 0),
                Content = removeText,
                Style = StiStoreColors.DialogButtonStyle
            };
            this._btRemove.Click += BtRemoveImageVariableClick;

            this._checkBoxNotAssigned = new CheckBox
            {
                Content = StiLocalization.Get("Report", "NotAssigned", true),
                Foreground = StiStoreColors.DialogLabelForeground
            };
            this._checkBoxNotAssigned.Checked += CheckBoxNotAssignedChecked;
            this._checkBoxNotAssigned.Unchecked += CheckBoxNotAssignedChecked;

            panel.Children.Add(this._border);
            panel.Children.Add(this._dropDownButton);
            panel.Children.Add(this._btOpen);
            panel.Children.Add(this._btRemove);
            panel.Children.Add(this._checkBoxNotAssigned);

            this.Content = panel;
        }
        #endregion

        #region Methods.Events
        /// <summary>
        /// Handles both Checked and Unchecked, so the buttons follow every change of the box.
        /// </summary>
        private void CheckBoxNotAssignedChecked(object sender, RoutedEventArgs e)
        {
            // Loading and clearing are disabled while the value is marked not assigned, since
            // Value then ignores the picture.
            this._btOpen.IsEnabled = !this._checkBoxNotAssigned.IsChecked.GetValueOrDefault();
            this._btRemove.IsEnabled = !this._checkBoxNotAssigned.IsChecked.GetValueOrDefault();
        }

        private void BtRemoveImageVariableClick(object sender, RoutedEventArgs e)
        {
            // With Source null, Value returns null even when the check box is unticked.
            this._pictureBox.Source = null;
        }

        /// <summary>
        /// Any exception from the picker, from opening the file or from decoding is caught by the
        /// empty catch, so the picture is left as it was.
        /// </summary>
        private async void BtLoadImageVariableClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var openPicker = new FileOpenPicker
                {
                    SuggestedStartLocation = PickerLocationId.ComputerFolder
                };
                // The picker offers only these three extensions.
                openPicker.FileTypeFilter.Add(".png");
                openPicker.FileTypeFilter.Add(".bmp");
                openPicker.FileTypeFilter.Add(".jpg");

                var file = await openPicker.PickSingleFileAsync();
                // A null file means the user cancelled the picker, and nothing changes.
                if (file != null)
                {
                    // The stream is disposed after SetSource returns, so the bitmap must have
                    // taken the data by then.
                    using (var stream = await file.OpenAsync(FileAccessMode.Read))
                    {
                        // The 1x1 size is only a placeholder; SetSource replaces the pixels with
                        // the decoded file.
                        var bitmap = new WriteableBitmap(1, 1);
                        bitmap.SetSource(stream);
                        // Value returns this bitmap for as long as the check box stays unticked.
                        this._pictureBox.Source = bitmap;
                    }
                }
            }
            catch { }
        }

        private async void DropDownButtonItemChanged(object sender, StiParameterInfoValueEventArgs e)
        {
            var newValue = e.NewValue as StiDialogInfoValue;
            if (newValue == null || newValue.Key == null)
            {
                // A null item or null key means no image; the box is ticked only while it is
                // visible, otherwise the current picture stays.
                if (this._checkBoxNotAssigned.Visibility == Visibility.Visible) this._checkBoxNotAssigned.IsChecked = true;
            }
            else
            {
                // The key is cast to string and decoded, and the result replaces the current
                // picture only after the await completes.
                this._pictureBox.Source = await StiImageConverter.StringToImageAsync((string)newValue.Key);
            }
        }

        private async void StiValueImageItemControlLoaded(object sender, RoutedEventArgs e)
        {
            // Decoding waits until the control is loaded, so the constructor does no conversion
            // work.
            this._pictureBox.Source = await StiImageConverter.StringToImageAsync(this._imageStr);          
            // The string is released after the first load so it is not kept alongside the decoded
            // image.
            this._imageStr = null;
        }
        #endregion
    }
}
