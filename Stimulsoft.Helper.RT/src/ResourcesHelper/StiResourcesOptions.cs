/*
 * Looks up the viewer and designer helper types, plus their nested Snapshot and Command types, by
 * assembly-qualified name at run time. Each property resolves its type on first access and keeps
 * it in a static field. A lookup that returns null is not kept, so the lookup runs again on the
 * next access.
 */
using System;
using Stimulsoft.Base;

namespace Stimulsoft.Helper.RT.ResourcesHelper
{	
    public static class StiResourcesOptions
    {
        #region Fields
        /// <summary>
        /// One cache per property below; null means the type has not been found yet.
        /// </summary>
        private static Type _viewerHelperType = null;
        private static Type _designerHelperType = null;
        private static Type _viewerHelperSnapshotType = null;
        private static Type _viewerHelperCommandType = null;
        private static Type _designerHelperSnapshotType = null;
        #endregion

        #region Properties
        public static Type ViewerHelperType
        {
            get
            {
                if (_viewerHelperType == null)
                {
                    // The lookup depends on the exact assembly identity in the string, including
                    // version and public key token.
                    _viewerHelperType = StiTypeFinder.GetType("Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal, Stimulsoft.Report.Viewer.RT,Version=2012.3.1500.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a");
                }
                return _viewerHelperType;
            }
        }

        internal static Type DesignerHelperType
        {
            get
            {
                if (_designerHelperType == null)
                {
                    _designerHelperType = StiTypeFinder.GetType("Stimulsoft.Report.Design.RT.Helpers.StiDesignerHelperInternal, Stimulsoft.Report.Design.RT,Version=2012.3.1500.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a");
                }
                return _designerHelperType;
            }
        }

        internal static Type ViewerHelperSnapshotType
        {
            get
            {
                if (_viewerHelperSnapshotType == null)
                {
                    // The "+" separates the outer type from its nested type in CLR type-name
                    // syntax.
                    _viewerHelperSnapshotType = StiTypeFinder.GetType("Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal+Snapshot, Stimulsoft.Report.Viewer.RT,Version=2012.3.1500.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a");
                }
                return _viewerHelperSnapshotType;
            }
        }

        public static Type ViewerHelperCommandType
        {
            get
            {
                if (_viewerHelperCommandType == null)
                {
                    _viewerHelperCommandType = StiTypeFinder.GetType("Stimulsoft.Report.Viewer.RT.Helpers.StiViewerHelperInternal+Command, Stimulsoft.Report.Viewer.RT,Version=2012.3.1500.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a");
                }
                return _viewerHelperCommandType;
            }
        }

        internal static Type DesignerHelperSnapshotType
        {
            get
            {
                if (_designerHelperSnapshotType == null)
                {
                    _designerHelperSnapshotType = StiTypeFinder.GetType("Stimulsoft.Report.Design.RT.Helpers.StiDesignerHelperInternal+Snapshot, Stimulsoft.Report.Design.RT,Version=2012.3.1500.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a");
                }
                return _designerHelperSnapshotType;
            }
        }
        #endregion
    }
}
