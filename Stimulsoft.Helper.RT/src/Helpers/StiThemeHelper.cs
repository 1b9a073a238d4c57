/*
 * Merges a theme resource dictionary into the application resources. The dictionary is created on
 * first call and cached in a static field. It is added only when not already merged, so repeated
 * InitTheme calls add it once.
 */
using System;
using Windows.UI.Xaml;

namespace Stimulsoft.Helper.RT.Helpers
{
    public static class StiThemeHelper
    {
        private static ResourceDictionary dict = null;

        public static void InitTheme()
        {
            if (dict == null)
            {
                dict = new ResourceDictionary
                {
                    Source = new Uri("ms-appx:///Stimulsoft.Helper.RT/StimulsoftResources/StimulsoftTheme.xaml")
                };
            }

            // Contains matches the cached instance, so a separately loaded copy of the same source
            // would not be detected.
            if (!Application.Current.Resources.MergedDictionaries.Contains(dict))
            {
                Application.Current.Resources.MergedDictionaries.Add(dict);
            }
        }
    }
}
