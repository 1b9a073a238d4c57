/*
 * Carries the value picked in a parameter drop-down to ItemChanged handlers in the item controls.
 */
using System;
using System.Diagnostics.CodeAnalysis;


namespace Stimulsoft.Report.Viewer.RT.Parameters
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class StiParameterInfoValueEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// Set once; handlers test it with as against the item type they expect.
        /// </summary>
        public readonly Object NewValue;
        #endregion

        public StiParameterInfoValueEventArgs(Object newValue)
        {
            NewValue = newValue;
        }
    }
}
