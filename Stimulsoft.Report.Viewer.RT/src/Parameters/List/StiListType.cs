namespace Stimulsoft.Report.Viewer.RT.Parameters.List
{
    /// <summary>
    /// The list types a list parameter can have.
    /// </summary>
    internal enum StiListType
    {
        DateTimeList,
        TimeSpanList,
        CharList,
        ByteList,
        FloatList,
        DoubleList,
        DecimalList,
        GuidList,
        StringList,
        ShortList,
        IntList,
        LongList,
        BoolList
    }
}
