namespace Stimulsoft.Report.Viewer.RT.Parameters
{
    /// <summary>
    /// An editor of one value of a parameter.
    /// </summary>
    internal interface IStiValueItemControl
    {
        /// <summary>The value to give the variable; null when it is not assigned.</summary>
        object Value { get; }

        StiRequestFromUserType RequestFromUserType { get; }
    }

    /// <summary>
    /// An editor of a range parameter; Value is the range.
    /// </summary>
    internal interface IStiRangeItemControl
    {
        object Value { get; }

        StiRequestFromUserType RequestFromUserType { get; }
    }

    /// <summary>
    /// One row of a list parameter's editor.
    /// </summary>
    internal interface IStiListItemControl
    {
        object Value { get; }
    }

    internal delegate void StiParameterInfoValueEventHandlers(object sender, StiParameterInfoValueEventArgs e);
}
