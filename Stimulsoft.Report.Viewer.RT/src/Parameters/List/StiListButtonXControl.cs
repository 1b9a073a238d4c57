using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Stimulsoft.Helper.RT;
using Stimulsoft.Report.Dictionary;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Report.Viewer.RT.Parameters.List
{
    /// <summary>
    /// Editor of a list parameter: one row per value (at first the items its dialog info offers)
    /// and a button that adds an empty row.
    /// </summary>
    internal sealed class StiListButtonXControl : UserControl
    {
        #region Fields
        private readonly StiListType _listType;
        private readonly ButtonListInfo _btInfo;
        private readonly StackPanel _items = new StackPanel();
        #endregion

        #region Methods
        /// <summary>
        /// The variable's new value: the list of its type holding the rows' values.
        /// </summary>
        public object GetResult()
        {
            return BuildResult(_listType, _items.Children.OfType<IStiListItemControl>().Select(item => item.Value));
        }

        public void RemoveItem(UIElement item)
        {
            _items.Children.Remove(item);
        }

        private void AddItem(StiDialogInfoItem infoItem)
        {
            if (_listType == StiListType.BoolList)
                _items.Children.Add(new StiListBoolItemControl(_btInfo, infoItem));
            else
                _items.Children.Add(new StiListTextItemControl(_btInfo, infoItem));
        }

        /// <summary>
        /// A new list of the type (IntList for IntList, ...) with each value in it: a value of the
        /// element type as it is, a text read in the current culture. A text that does not read as
        /// one (an empty row, say) is left out.
        /// </summary>
        internal static IList BuildResult(StiListType listType, IEnumerable<object> values)
        {
            var list = (IList)Activator.CreateInstance(typeof(StiReport).Assembly.GetType("Stimulsoft.Report." + listType));
            var elementType = list.GetType().BaseType.GetGenericArguments()[0];
            var converter = TypeDescriptor.GetConverter(elementType);
            foreach (var value in values)
            {
                if (value != null && value.GetType() == elementType)
                {
                    list.Add(value);
                    continue;
                }
                if ("".Equals(value) && elementType != typeof(string)) continue;
                try
                {
                    list.Add(converter.ConvertFromString(null, CultureInfo.CurrentCulture, (string)value));
                }
                catch (FormatException)
                {
                }
                catch (ArgumentException)
                {
                }
            }
            return list;
        }

        /// <summary>
        /// The type whose dialog items fill a list of the type.
        /// </summary>
        private static Type GetItemType(StiListType listType)
        {
            switch (listType)
            {
                case StiListType.DateTimeList: return typeof(DateTime);
                case StiListType.TimeSpanList: return typeof(TimeSpan);
                case StiListType.CharList: return typeof(char);
                case StiListType.FloatList:
                case StiListType.DoubleList: return typeof(double);
                case StiListType.DecimalList: return typeof(decimal);
                case StiListType.GuidList: return typeof(Guid);
                case StiListType.StringList: return typeof(string);
                case StiListType.BoolList: return typeof(bool);
                default: return typeof(long);
            }
        }
        #endregion

        public StiListButtonXControl(StiListType listType, StiVariable variable)
        {
            _listType = listType;
            _btInfo = new ButtonListInfo(this);

            var btAdd = new Button
            {
                Margin = new Thickness(0, 2, 0, 2),
                Content = new TextBlock { FontFamily = new FontFamily("Segoe UI Symbol"), FontSize = 15, Text = "\uE109" },
                Style = StiStoreColors.DialogButtonStyle
            };
            btAdd.Click += (sender, e) => AddItem(null);
            Content = new StackPanel { Children = { _items, btAdd } };

            foreach (var infoItem in variable.DialogInfo.GetDialogInfoItems(GetItemType(listType)))
                AddItem(infoItem);
        }
    }
}
