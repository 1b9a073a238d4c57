/*
 * Builds the grouped list of enabled export formats that the export page binds to.
 * GetGroupsByCategory copies each enabled export service's category, category index, menu name and
 * format into a StiExportItemCollection, sorts the items by category index and groups them by
 * category name. Each group becomes a StiGroupInfoList whose Key is the category name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Stimulsoft.Base.Services;
using Stimulsoft.Report.Export;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace Stimulsoft.Report.Viewer.RT.Export
{
    internal static class StiExportData
    {
        #region Methods
        public static List<StiGroupInfoList> GetGroupsByCategory()
        {
            var exports = StiConfig.GetServices(StiLoadServiceType.Export);

            var items = new StiExportItemCollection();
            // Cast throws if any registered export service is not a StiExportService; disabled
            // services are dropped.
            foreach (var service in exports.Cast<StiExportService>().Where(service => service.ServiceEnabled))
            {
                // Trailing dots are stripped from the menu name, so "Text..." becomes "Text".
                items.Add(service.GroupCategory, service.GroupCategoryIndex, service.ExportNameInMenu.Replace("...", string.Empty), service.ExportFormat);
            }

            var groups = new List<StiGroupInfoList>();
            
            // GroupBy keeps the order in which keys first appear in the sorted sequence. Example:
            // ("Doc", 2), ("Data", 1), ("Doc", 0) sort to Doc 0, Data 1, Doc 2, giving groups Doc
            // [0, 2] then Data [1].
            var query = 
                from item in items
                orderby item.CategoryIndex
                group item by item.Category into g 
                select new 
                { 
                    GroupName = g.Key, 
                    Items = g 
                };

            foreach (var g in query)
            {
                var infoGroup = new StiGroupInfoList
                {
                    Key = g.GroupName
                };

                infoGroup.AddRange(g.Items);
                groups.Add(infoGroup);
            }

            return groups;
        }
        #endregion

        #region class StiGroupInfoList
        /// <summary>
        /// A list of items that carries its category name in Key, used as one group of the view
        /// source.
        /// </summary>
        internal class StiGroupInfoList : List<StiExportItem>
        {
            #region Properties
            public string Key { get; set; }
            #endregion

            #region Methods
            /// <summary>
            /// Hides List's struct enumerator so foreach on this type gets the
            /// IEnumerator&lt;StiExportItem&gt; interface.
            /// </summary>
            public new IEnumerator<StiExportItem> GetEnumerator()
            {
                return base.GetEnumerator();
            }
            #endregion
        }
        #endregion
    }

    #region class StiExportItemCollection
    /// <summary>
    /// Thin wrapper over an ObservableCollection that only allows adding and enumerating;
    /// duplicates are kept.
    /// </summary>
    internal class StiExportItemCollection : IEnumerable<StiExportItem>
    {
        #region Fields
        internal ObservableCollection<StiExportItem> ItemCollection = new ObservableCollection<StiExportItem>();
        #endregion

        #region Methods
        public IEnumerator<StiExportItem> GetEnumerator()
        {
            return ItemCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(string category, int categoryIndex, string title, StiExportFormat id)
        {
            var item = new StiExportItem(category, categoryIndex, title, id);            
            this.ItemCollection.Add(item);
        }
        #endregion
    }
    #endregion
}
