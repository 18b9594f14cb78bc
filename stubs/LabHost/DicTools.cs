// Stand-in for the lab app host's DicTools: a dictionary lookup that gives the default (null) for a missing key.
using System.Collections.Generic;

public static partial class DicTools
{
    public static TValue GetValue<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key)
    {
        TValue value;
        dictionary.TryGetValue(key, out value);
        return value;
    }
}
