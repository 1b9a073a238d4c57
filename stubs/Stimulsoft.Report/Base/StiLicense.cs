// Stand-in for the vendor's licence: only the change notice; the stand-in has no licence key and nothing
// raises the notice.
using System;

namespace Stimulsoft.Base
{
    public static class StiLicense
    {
#pragma warning disable CS0067 // nothing raises it
        public static event EventHandler LicenseChanged;
#pragma warning restore CS0067
    }
}
