// Stand-in for the vendor's wizard settings: the stand-in has no wizards of its own, so Init only reads the
// user settings they would start from. net48 only, as StiSettings is.
namespace Stimulsoft.Base.Wizards
{
    public static class StiWizardSettings
    {
        public static void Init() => StiSettings.Load();
    }
}
