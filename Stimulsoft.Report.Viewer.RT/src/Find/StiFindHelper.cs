using System;
using System.Collections.Generic;
using System.Linq;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Viewer.RT.Find
{
    /// <summary>
    /// Finds a text in the rendered components and steps through the hits. Every hit is highlighted
    /// as Selected and the current one as Active; the viewer shows them in Tools.Highlights.
    /// </summary>
    internal sealed class StiFindHelper
    {
        #region Fields
        public readonly List<StiComponent> Found = new List<StiComponent>();
        public int Index = -1;
        private string _text;
        private bool _matchCase;
        private bool _wholeWord;
        #endregion

        #region Properties
        public StiComponent Current
        {
            get { return Index >= 0 && Index < Found.Count ? Found[Index] : null; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The same search as the last one moves to the next hit, wrapping to the first; another
        /// search starts again at its first hit. Null when nothing matches.
        /// </summary>
        public StiComponent FindNext(IEnumerable<StiComponent> components, string text, bool matchCase, bool wholeWord)
        {
            if (Found.Count > 0 && text == _text && matchCase == _matchCase && wholeWord == _wholeWord)
            {
                Current.HighlightState = StiHighlightState.Selected;
                Index = (Index + 1) % Found.Count;
                Current.HighlightState = StiHighlightState.Active;
                return Current;
            }

            Clear();
            _text = text;
            _matchCase = matchCase;
            _wholeWord = wholeWord;
            Found.AddRange(components.Where(comp => IsMatch(comp.Text, text, matchCase, wholeWord)));
            foreach (var comp in Found)
                comp.HighlightState = StiHighlightState.Selected;
            if (Found.Count > 0)
            {
                Index = 0;
                Current.HighlightState = StiHighlightState.Active;
            }
            return Current;
        }

        /// <summary>
        /// Takes the highlight off every hit and forgets the search.
        /// </summary>
        public void Clear()
        {
            foreach (var comp in Found)
                comp.HighlightState = StiHighlightState.Unknown;
            Found.Clear();
            Index = -1;
            _text = null;
        }

        /// <summary>
        /// A whole word has no letter, digit or underscore right before or after it.
        /// </summary>
        public static bool IsMatch(string text, string find, bool matchCase, bool wholeWord)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(find)) return false;

            var comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (var index = text.IndexOf(find, comparison); index >= 0; index = text.IndexOf(find, index + 1, comparison))
            {
                if (!wholeWord || (!IsWordChar(text, index - 1) && !IsWordChar(text, index + find.Length)))
                    return true;
            }
            return false;
        }

        private static bool IsWordChar(string text, int index)
        {
            return index >= 0 && index < text.Length && (char.IsLetterOrDigit(text[index]) || text[index] == '_');
        }
        #endregion
    }
}
