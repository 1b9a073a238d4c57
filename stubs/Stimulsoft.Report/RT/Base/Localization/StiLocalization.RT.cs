// Stand-in for the vendor's localization (Windows Runtime members): label forms and the built-in localization.
namespace Stimulsoft.Base.Localization
{
    public static partial class StiLocalization
    {
        /// <summary>Form codes for GetEx. The stand-in's localization files hold one form of each text.</summary>
        public const int Forms = 1;

        public static class Direction
        {
            public const int Horizontal = 2;
        }

        /// <summary>The text, as a label (see GetEx) when asLabel is true.</summary>
        public static string Get(string category, string key, bool asLabel)
        {
            return asLabel ? GetEx(category, key) : Get(category, key);
        }

        /// <summary>The text as a label: without its '&amp;' access-key marks and a trailing "...".</summary>
        public static string GetEx(string category, string key)
        {
            var text = Get(category, key).Replace("&", string.Empty);
            return text.EndsWith("...") ? text.Substring(0, text.Length - 3) : text;
        }

        /// <summary>The label in the given form; there is one form of each text, so this is GetEx(category, key).</summary>
        public static string GetEx(string category, string key, int form)
        {
            return GetEx(category, key);
        }

        /// <summary>Drops the loaded localization: the built-in one has no texts (Get answers the key) and culture "en".</summary>
        public static void LoadDefaultLocalization()
        {
            texts.Clear();
            CultureName = "en";
        }
    }
}
