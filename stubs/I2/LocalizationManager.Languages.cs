// Stand-in for I2.Loc.LocalizationManager's language list: the languages the host gave terms for, in the order added.
using System.Collections.Generic;

namespace I2.Loc
{
    public static partial class LocalizationManager
    {
        public static List<string> GetAllLanguages()
        {
            return new List<string>(terms.Keys);
        }
    }
}
