/*
 * Shows the available localizations in a grid, marks the one in use, and applies the one the user
 * picks. On navigation, the page reads a bool parameter and builds the list. The first entry is a
 * "Default" entry with no file, followed by one entry per localization file. Each file's
 * description and culture name come from a cached settings value or, on first read, from
 * attributes of an early XML element. The item whose culture matches the current culture gets a
 * visible marker. A click stores the choice in settings, loads the default or the chosen file,
 * moves the marker, and navigates back.
 */
using System;
using System.IO;
using System.Xml;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI;
using Windows.UI.Input;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.PageNavigation;
using Stimulsoft.Helper.RT.Interfaces;
using Windows.UI.Xaml.Navigation;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Stimulsoft.Helper.RT.Localization
{
    internal sealed partial class StiLocalizationsPage : StiPageNavigation, IStiIgnoreSettingsPane
    {
        #region Fields
        /// <summary>
        /// Position in the built list of the item that shows the marker; it stays 0, the Default
        /// entry, when no file's culture matches the current culture.
        /// </summary>
        private int lastSelectedIndex = 0;
        /// <summary>
        /// Set from the navigation parameter in OnNavigatedTo and returned by
        /// IsViewerPageNavigation.
        /// </summary>
        private bool isViewerPageNavigation = true;
        #endregion

        #region Properties
        protected override Grid RootGrid => this.gridRoot;

        protected override string HeaderText => StiLocalization.Get("NavigatorRT", "Localization", true);

        protected override bool IsViewerPageNavigation => isViewerPageNavigation;
        #endregion

        #region IStiSystemControl
        internal StiLocalizationsPage()
        {
            this.StiInitializeComponent();
        }

        /// <summary>
        /// Loads the nested XAML and binds the named elements to their fields by hand, so
        /// BuildAsync and the click handler can reach the grid and the progress bar.
        /// </summary>
        private void StiInitializeComponent()
        {
            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Helper.RT/Localization/StiLocalizationsPage.xaml"), ComponentResourceLocation.Nested);
            this.gridRoot = (Grid)this.FindName("gridRoot");
            this.itemGridView = (GridView)this.FindName("itemGridView");
            this.progressBarRoot = (StiLoadingControl)this.FindName("progressBarRoot");
        }

        /// <summary>
        /// Started without awaiting from OnNavigatedTo; the progress bar stays visible until the
        /// finished list is assigned to the grid.
        /// </summary>
        private async void BuildAsync()
        {
            this.progressBarRoot.Show();

            var itemsList = new System.Collections.ObjectModel.ObservableCollection<localizeInfo>();
            // Index 0 has a null file name, which the click handler reads as a request for the
            // built-in default localization.
            itemsList.Add(new localizeInfo("Default", null, null));

            var localizationFiles = await StiLocalizationHelper.GetAllAvailableLocalizationFilesAsync();
            if (localizationFiles != null && localizationFiles.Count > 0)
            {
                int index = 1;
                foreach (var file in localizationFiles)
                {
                    // Cached "description|culture" string keyed by file name; null means the file
                    // has not been read yet.
                    var desc = StiSettings.GetStr("LocalizationHelper", file.Name, null);
                    string[] result = null;
                    if (desc == null)
                    {
                        IRandomAccessStream stream = await file.OpenAsync(FileAccessMode.Read);
                        // An empty file adds no item and does not advance index, so index keeps
                        // matching the item's position in itemsList.
                        if (stream.Size == 0)
                        {
                            stream.Dispose();
                            continue;
                        }

                        var xmlStream = stream.AsStreamForRead();
                        var reader = XmlReader.Create(xmlStream);

                        // Three reads assume the third node is the element carrying the
                        // attributes, as in a file with an XML declaration, then whitespace, then
                        // the root element.
                        reader.Read();
                        reader.Read();
                        reader.Read();

                        result = new string[2];
                        result[0] = reader.GetAttribute("description");
                        result[1] = reader.GetAttribute("cultureName");

                        reader.Dispose();
                        xmlStream.Dispose();
                        stream.Dispose();

                        // Caches both values so later builds skip opening the file; a null
                        // attribute is joined as an empty string.
                        StiSettings.Set("LocalizationHelper", file.Name, result[0] + "|" + result[1]);
                    }
                    else
                    {
                        result = desc.Split('|');
                    }

                    var item = new localizeInfo(result[0], result[1], file.Name);
                    // index starts at 1 because Default occupies position 0.
                    if (StiLocalization.CultureName == item.cultureName) lastSelectedIndex = index;
                    itemsList.Add(item);
                    index++;
                }
            }

            // The field is null if Dispose ran while the awaits were pending; in that case nothing
            // is assigned.
            if (this.itemGridView != null)
            {
                itemsList[lastSelectedIndex].IsCurrent = Windows.UI.Xaml.Visibility.Visible;
                this.itemGridView.ItemsSource = itemsList;
                this.progressBarRoot.Hide();
            }
        }

        protected override void Dispose()
        {
            base.Dispose();
            this.itemGridView = null;
            this.progressBarRoot = null;
            this.gridRoot = null;
            this.Content = null;
        }
        #endregion

        #region IStiPageNavigation
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // The navigation parameter must be a boxed bool, or the cast throws.
            isViewerPageNavigation = (bool)e.Parameter;
            BuildAsync();
        }
        #endregion

        /// <summary>
        /// One grid row; IsCurrent raises PropertyChanged so the bound marker updates when it
        /// moves.
        /// </summary>
        private class localizeInfo : INotifyPropertyChanged
        {
            #region Events
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion

            #region Properties
            public string Desc => desc;

            public Windows.UI.Xaml.Visibility IsCurrent
            {
                get
                {
                    return isCurrent;
                }
                set
                {
                    isCurrent = value;
                    OnPropertyChanged(nameof(IsCurrent));
                }
            }
            #endregion

            #region INotifyPropertyChanged
            public event PropertyChangedEventHandler PropertyChanged;
            #endregion

            #region Fields
            public string cultureName;
            public string fileName;
            private string desc;
            private Windows.UI.Xaml.Visibility isCurrent;
            #endregion

            public localizeInfo(string desc, string cultureName, string fileName)
            {
                this.desc = desc;
                this.cultureName = cultureName;
                this.fileName = fileName;
                this.isCurrent = Windows.UI.Xaml.Visibility.Collapsed;
            }
        }

        private async void itemGridView_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.progressBarRoot.Show();
            var item = e.ClickedItem as localizeInfo;

            // The Default entry is the one with no file name.
            if (item.fileName == null)
            {
                StiSettings.Set("Localization", "Current", "default");
                StiLocalization.LoadDefaultLocalization();
            }
            else
            {
                StiSettings.Set("Localization", "Current", item.cultureName);
                // Resolves the chosen file by name in the package's installed localization folder.
                var file = await Windows.ApplicationModel.Package.Current.InstalledLocation.GetFileAsync($"Stimulsoft.Helper.RT\\StimulsoftResources\\Localizations\\{item.fileName}");
                await StiLocalizationHelper.LoadLocalizationAsync(file);
            }

            // Hides the marker on the item recorded by BuildAsync and shows it on the clicked
            // item.
            var currentItem = (this.itemGridView.Items[lastSelectedIndex] as localizeInfo);
            currentItem.IsCurrent = Windows.UI.Xaml.Visibility.Collapsed;
            item.IsCurrent = Windows.UI.Xaml.Visibility.Visible;
            this.progressBarRoot.Hide();

            // Returns to the previous page once the new localization is loaded.
            this.GoBackClick(null, null);
        }
    }
}
