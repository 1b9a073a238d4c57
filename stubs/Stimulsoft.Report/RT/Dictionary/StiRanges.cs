// Stand-in for the vendor's range and list value types: a range has its two ends (as objects in FromObject
// and ToObject, written "from - to"); a list holds its items.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Stimulsoft.Report
{
    public abstract class Range
    {
        public abstract object FromObject { get; }
        public abstract object ToObject { get; }

        public override string ToString() =>
            Convert.ToString(FromObject, CultureInfo.InvariantCulture) + " - " + Convert.ToString(ToObject, CultureInfo.InvariantCulture);
    }

    public class DateTimeRange : Range { public DateTime From, To; public DateTimeRange(DateTime from, DateTime to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class TimeSpanRange : Range { public TimeSpan From, To; public TimeSpanRange(TimeSpan from, TimeSpan to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class CharRange : Range { public char From, To; public CharRange(char from, char to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class FloatRange : Range { public float From, To; public FloatRange(float from, float to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class DoubleRange : Range { public double From, To; public DoubleRange(double from, double to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class DecimalRange : Range { public decimal From, To; public DecimalRange(decimal from, decimal to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class GuidRange : Range { public Guid From, To; public GuidRange(Guid from, Guid to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class StringRange : Range { public string From, To; public StringRange(string from, string to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class ByteRange : Range { public byte From, To; public ByteRange(byte from, byte to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class ShortRange : Range { public short From, To; public ShortRange(short from, short to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class IntRange : Range { public int From, To; public IntRange(int from, int to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }
    public class LongRange : Range { public long From, To; public LongRange(long from, long to) { From = from; To = to; } public override object FromObject => From; public override object ToObject => To; }

    public class DateTimeList : List<DateTime> { }
    public class TimeSpanList : List<TimeSpan> { }
    public class CharList : List<char> { }
    public class ByteList : List<byte> { }
    public class FloatList : List<float> { }
    public class DoubleList : List<double> { }
    public class DecimalList : List<decimal> { }
    public class GuidList : List<Guid> { }
    public class StringList : List<string> { }
    public class ShortList : List<short> { }
    public class IntList : List<int> { }
    public class LongList : List<long> { }
    public class BoolList : List<bool> { }
}
