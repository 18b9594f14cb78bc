// Stand-in for I2.Loc.LocalizationManager: an in-memory term store per language that a test or the example fills;
// a term missing in the current language translates to null.
using System.Collections.Generic;

namespace I2.Loc
{
    public static partial class LocalizationManager
    {
        private static readonly Dictionary<string, Dictionary<string, string>> terms = new Dictionary<string, Dictionary<string, string>>();

        static LocalizationManager()
        {
            UnityEngine.Frames.Resetting += () =>
            {
                terms.Clear();
                CurrentLanguage = "English";
            };
        }

        public static string CurrentLanguage = "English";

        /// <summary>Host side: the text of a term in a language (the current one if none is named).</summary>
        public static void AddTerm(string term, string text, string language = null)
        {
            Dictionary<string, string> texts;
            if (!terms.TryGetValue(language ?? CurrentLanguage, out texts))
                terms[language ?? CurrentLanguage] = texts = new Dictionary<string, string>();
            texts[term] = text;
        }

        public static string GetTranslation(string term)
        {
            Dictionary<string, string> texts;
            string text;
            return terms.TryGetValue(CurrentLanguage, out texts) && texts.TryGetValue(term, out text) ? text : null;
        }
    }
}
