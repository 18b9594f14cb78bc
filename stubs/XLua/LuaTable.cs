// Stand-in for XLua.LuaTable: a Lua table the host fills; a missing key gives the type's default.
using System.Collections.Generic;

namespace XLua
{
    public partial class LuaTable
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>Host side: sets a field of the table.</summary>
        public void Set(string key, object value)
        {
            values[key] = value;
        }

        public T Get<T>(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : default(T);
        }
    }
}
