// Stand-in for the lab app host's PlayerPrefsTools (belnelorLib.Tool): forgets every saved setting (PlayerPrefs).
using UnityEngine;

namespace belnelorLib.Tool
{
    public static partial class PlayerPrefsTools
    {
        public static void DeleteAll()
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
