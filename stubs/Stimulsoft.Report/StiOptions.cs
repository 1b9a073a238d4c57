// Stand-in for the vendor's global report options: plain settings kept for the process's life; the
// localization folder is "Localization" beside the program.
using System;
using System.IO;

namespace Stimulsoft.Report
{
    public static partial class StiOptions
    {
        public static class Dictionary
        {
            public static class DataAdapters
            {
                public static bool TryToLoadDB2Adapter { get; set; }
                public static bool TryToLoadFirebirdAdapter { get; set; }
                public static bool TryToLoadMySqlAdapter { get; set; }
                public static bool TryToLoadDotConnectUniversalAdapter { get; set; }
                public static bool TryToLoadOracleClientAdapter { get; set; }
                public static bool TryToLoadOracleODPAdapter { get; set; }
                public static bool TryToLoadPostgreSQLAdapter { get; set; }
                public static bool TryToLoadSqlCeAdapter { get; set; }
                public static bool TryToLoadSQLiteAdapter { get; set; }
                public static bool TryToLoadVistaDBAdapter { get; set; }
                public static bool TryToLoadUniDirectAdapter { get; set; }
                public static bool TryToLoadSybaseADSAdapter { get; set; }
                public static bool TryToLoadSybaseASEAdapter { get; set; }
                public static bool TryToLoadInformixAdapter { get; set; }
                public static bool TryToLoadEffiProzAdapter { get; set; }
                public static bool TryToLoadTeradataAdapter { get; set; }
            }
        }

        public static partial class Viewer
        {
            public static class Windows
            {
                public static bool ShowInTaskbar { get; set; }
                public static bool ShowThumbsPanel { get; set; } = true;
            }
        }

        public static partial class Engine
        {
            /// <summary>Whether a render shows its progress in the progress information given to the report.</summary>
            public static bool AllowProgressExternalAccess { get; set; }
        }

        public static partial class Localization
        {
            public static string GetDirectory() => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localization");
        }

        public static class Designer
        {
            public static bool ShowDesignerInTaskbar { get; set; }
        }
    }
}
