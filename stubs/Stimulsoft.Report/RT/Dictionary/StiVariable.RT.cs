// Stand-in for the vendor's report dictionary (see Dictionary/StiDictionary.cs): what the Windows Runtime
// viewer's parameters page uses: a variable's type, typed value and request from the user, its dialog info
// (the items offered: the variable's items from its data column, as invariant text; a range item starts
// and ends at its item), the dialog items, and setting a variable of the report by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report.Dictionary
{
    public partial class StiVariable
    {
        private StiDialogInfo dialogInfo;
        private object valueObject;

        public string Alias { get; set; }
        public Type Type { get; set; } = typeof(string);

        /// <summary>The typed value: the one given, else Value read as the variable's type (invariant text); null when neither is.</summary>
        public object ValueObject
        {
            get
            {
                if (valueObject != null || string.IsNullOrEmpty(Value)) return valueObject;
                try { return TypeDescriptor.GetConverter(Nullable.GetUnderlyingType(Type) ?? Type).ConvertFromInvariantString(Value); }
                catch (Exception) { return null; }
            }
            set { valueObject = value; }
        }
        public bool RequestFromUser { get; set; }
        public StiDialogInfo DialogInfo => dialogInfo ?? (dialogInfo = new StiDialogInfo(this));
    }

    public class StiDialogInfo
    {
        private readonly StiVariable variable;

        public bool AllowUserValues { get; set; } = true;

        public StiDialogInfo(StiVariable variable)
        {
            this.variable = variable;
        }

        /// <summary>
        /// One item of the kind for the type (bool, char, string, long, TimeSpan, DateTime, double, decimal,
        /// Guid, or one of their ranges) per item of the variable; its display value is the item's text, for a range "".
        /// </summary>
        public List<StiDialogInfoItem> GetDialogInfoItems(Type type)
        {
            var isRange = typeof(Range).IsAssignableFrom(type);
            var items = new List<StiDialogInfoItem>();
            foreach (var key in variable.Items)
            {
                var item = CreateItem(type, key, key);
                item.Value = isRange ? string.Empty : key;
                items.Add(item);
            }
            return items;
        }

        private static StiDialogInfoItem CreateItem(Type type, string key, string keyTo)
        {
            var culture = CultureInfo.InvariantCulture;
            if (type == typeof(bool)) return new StiBoolDialogInfoItem { Key = bool.Parse(key) };
            if (type == typeof(char)) return new StiCharDialogInfoItem { Key = key[0] };
            if (type == typeof(string)) return new StiStringDialogInfoItem { Key = key };
            if (type == typeof(long)) return new StiLongDialogInfoItem { Key = long.Parse(key, culture) };
            if (type == typeof(TimeSpan)) return new StiTimeSpanDialogInfoItem { Key = TimeSpan.Parse(key, culture) };
            if (type == typeof(DateTime)) return new StiDateTimeDialogInfoItem { Key = DateTime.Parse(key, culture) };
            if (type == typeof(double)) return new StiDoubleDialogInfoItem { Key = double.Parse(key, culture) };
            if (type == typeof(decimal)) return new StiDecimalDialogInfoItem { Key = decimal.Parse(key, culture) };
            if (type == typeof(Guid)) return new StiGuidDialogInfoItem { Key = Guid.Parse(key) };
            if (type == typeof(DateTimeRange)) return new StiDateTimeRangeDialogInfoItem { From = DateTime.Parse(key, culture), To = DateTime.Parse(keyTo, culture) };
            if (type == typeof(TimeSpanRange)) return new StiTimeSpanRangeDialogInfoItem { From = TimeSpan.Parse(key, culture), To = TimeSpan.Parse(keyTo, culture) };
            if (type == typeof(CharRange)) return new StiCharRangeDialogInfoItem { From = key[0], To = keyTo[0] };
            if (type == typeof(DoubleRange)) return new StiDoubleRangeDialogInfoItem { From = double.Parse(key, culture), To = double.Parse(keyTo, culture) };
            if (type == typeof(DecimalRange)) return new StiDecimalRangeDialogInfoItem { From = decimal.Parse(key, culture), To = decimal.Parse(keyTo, culture) };
            if (type == typeof(GuidRange)) return new StiGuidRangeDialogInfoItem { From = Guid.Parse(key), To = Guid.Parse(keyTo) };
            if (type == typeof(StringRange)) return new StiStringRangeDialogInfoItem { From = key, To = keyTo };
            if (type == typeof(LongRange)) return new StiLongRangeDialogInfoItem { From = long.Parse(key, culture), To = long.Parse(keyTo, culture) };
            throw new NotSupportedException("No dialog items of type " + type);
        }
    }

    /// <summary>An item offered for a variable: its key (for a range its start) and its display text.</summary>
    public abstract class StiDialogInfoItem
    {
        public string Value { get; set; }
        public abstract object KeyObject { get; }
    }

    public class StiBoolDialogInfoItem : StiDialogInfoItem { public bool Key { get; set; } public override object KeyObject => Key; }
    public class StiCharDialogInfoItem : StiDialogInfoItem { public char Key { get; set; } public override object KeyObject => Key; }
    public class StiStringDialogInfoItem : StiDialogInfoItem { public string Key { get; set; } public override object KeyObject => Key; }
    public class StiLongDialogInfoItem : StiDialogInfoItem { public long Key { get; set; } public override object KeyObject => Key; }
    public class StiTimeSpanDialogInfoItem : StiDialogInfoItem { public TimeSpan Key { get; set; } public override object KeyObject => Key; }
    public class StiDateTimeDialogInfoItem : StiDialogInfoItem { public DateTime Key { get; set; } public override object KeyObject => Key; }
    public class StiDoubleDialogInfoItem : StiDialogInfoItem { public double Key { get; set; } public override object KeyObject => Key; }
    public class StiDecimalDialogInfoItem : StiDialogInfoItem { public decimal Key { get; set; } public override object KeyObject => Key; }
    public class StiGuidDialogInfoItem : StiDialogInfoItem { public Guid Key { get; set; } public override object KeyObject => Key; }

    public class StiDateTimeRangeDialogInfoItem : StiDialogInfoItem { public DateTime From { get; set; } public DateTime To { get; set; } public override object KeyObject => From; }
    public class StiTimeSpanRangeDialogInfoItem : StiDialogInfoItem { public TimeSpan From { get; set; } public TimeSpan To { get; set; } public override object KeyObject => From; }
    public class StiCharRangeDialogInfoItem : StiDialogInfoItem { public char From { get; set; } public char To { get; set; } public override object KeyObject => From; }
    public class StiDoubleRangeDialogInfoItem : StiDialogInfoItem { public double From { get; set; } public double To { get; set; } public override object KeyObject => From; }
    public class StiDecimalRangeDialogInfoItem : StiDialogInfoItem { public decimal From { get; set; } public decimal To { get; set; } public override object KeyObject => From; }
    public class StiGuidRangeDialogInfoItem : StiDialogInfoItem { public Guid From { get; set; } public Guid To { get; set; } public override object KeyObject => From; }
    public class StiStringRangeDialogInfoItem : StiDialogInfoItem { public string From { get; set; } public string To { get; set; } public override object KeyObject => From; }
    public class StiLongRangeDialogInfoItem : StiDialogInfoItem { public long From { get; set; } public long To { get; set; } public override object KeyObject => From; }
}

namespace Stimulsoft.Report
{
    public partial class StiReport
    {
        /// <summary>Gives the variable of the name the value: typed, and as text for rendering (a list's items joined by ", ").</summary>
        public object this[string name]
        {
            set
            {
                var variable = Dictionary.Variables[name];
                variable.ValueObject = value;
                variable.Value = value is IEnumerable && !(value is string)
                    ? string.Join(", ", ((IEnumerable)value).Cast<object>().Select(item => Convert.ToString(item, CultureInfo.InvariantCulture)))
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    public static class StiDateTime
    {
        /// <summary>A date written in the current culture; text that is no date (an empty box) gives DateTime.MinValue.</summary>
        public static DateTime Parse(string text)
        {
            DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date);
            return date;
        }
    }
}
