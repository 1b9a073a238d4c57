/*
 * Pairs an untyped key with an optional display text, and ToString falls back to the key when that
 * text is missing.
 */
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Base.RT;

namespace Stimulsoft.Report.Viewer.RT.Parameters.Value
{
    #region StiDialogInfoValue
    internal class StiDialogInfoValue
    {
        #region Fields
        public object Key;
        public string Value;
        #endregion
        #region Methods
        public override string ToString()
        {
            // Text null or empty means the key is shown, so Key 3, Value "" gives "3". In that
            // case Key must be non-null.
            return string.IsNullOrEmpty(this.Value) ? this.Key.ToString() : this.Value;
        }
        #endregion

        #region Constructors
        public StiDialogInfoValue() { }

        public StiDialogInfoValue(object key, string value)
        {
            this.Key = key;
            this.Value = value;
        }
        #endregion
    }
    #endregion
}
