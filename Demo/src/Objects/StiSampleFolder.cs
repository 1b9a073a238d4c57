/*
 * Holds two names, both set by the constructor, and a Files array that stays null until assigned;
 * every property can be changed later.
 */
namespace Demo.Objects
{
    internal sealed class StiSampleFolder
    {
        public StiSampleFolder(string localName, string resName)
        {
            this.LocalName = localName;
            this.ResName = resName;
        }

        public string LocalName
        {
            get;
            set;
        }

        public string ResName
        {
            get;
            set;
        }

        public string[] Files
        {
            get;
            set;
        }
    }
}
