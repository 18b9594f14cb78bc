// Stand-in for the game host's SimpleJSON-style LitJson.JSON / JSONNode (not in the LitJson package): a thin reader over
// System.Text.Json. A missing key or a value of another kind reads as empty (0).
using System.Globalization;
using System.Text.Json;

namespace LitJson
{
    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            using (var document = JsonDocument.Parse(json))
                return new JSONNode(document.RootElement.Clone());
        }
    }

    public class JSONNode
    {
        private readonly JsonElement element;

        internal JSONNode(JsonElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// Read-only here, unlike SimpleJSON, whose nodes also let a child or a Value be assigned.
        /// </summary>
        public JSONNode this[string key]
        {
            get
            {
                JsonElement child;
                return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out child) ? new JSONNode(child) : new JSONNode(default(JsonElement));
            }
        }

        public string Value
        {
            get
            {
                switch (element.ValueKind)
                {
                    case JsonValueKind.String: return element.GetString();
                    case JsonValueKind.Undefined:
                    case JsonValueKind.Null: return "";
                    default: return element.GetRawText();
                }
            }
        }

        public int AsInt
        {
            get
            {
                double number;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (int)number : 0;
            }
        }

        public override string ToString()
        {
            return element.ValueKind == JsonValueKind.Undefined ? "" : element.GetRawText();
        }
    }
}
