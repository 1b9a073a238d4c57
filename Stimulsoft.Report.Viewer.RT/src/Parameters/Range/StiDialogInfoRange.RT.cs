/*
 * Holds a dialog parameter range as two untyped bounds plus an optional label, shown by ToString
 * as label[from-to].
 */
using System;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Base.RT;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Range
{
    #region StiDialogInfoRange
    internal class StiDialogInfoRange
    {
        #region Fields
        public object From;
        public object To;
        public string Value;
        #endregion
        #region Methods
        public override string ToString()
        {
            string str = this.Value ?? string.Empty;
            // A null Value prints as empty, so Value "A", From 1, To 5 gives "A[1-5]", and Value
            // null gives "[1-5]". From and To must be set before this runs, since ToString is
            // called on both.
            return string.Format("{0}[{1}-{2}]", str, From.ToString(), To.ToString());
        }
        #endregion

        #region Constructors
        public StiDialogInfoRange() { }

        public StiDialogInfoRange(object from, object to, string value)
        {
            this.From = from;
            this.To = to;
            this.Value = value;
        }
        #endregion
    }
    #endregion
}
