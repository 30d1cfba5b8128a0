// Stand-in for the SimpleJSON library: JSON nodes over System.Text.Json, with the members the scripts call.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        public virtual JSONNode this[string aKey] { get { return null; } set { } }
        public virtual JSONNode this[int aIndex] { get { return null; } set { } }
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }

        /// <summary>
        /// Unlike SimpleJSON, whose AsInt gives 0 when the text is not a whole number, this stub
        /// falls back to the float reading cut toward zero, so "2.7" gives 2 here and 0 there.
        /// </summary>
        public virtual int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : (int)AsFloat; } }
        public virtual float AsFloat { get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; } }
        /// <summary>
        /// Where the text is neither true nor false, SimpleJSON gives true for any non-empty value,
        /// while this stub goes through AsInt, so "0" and "yes" give false here but true there.
        /// </summary>
        public virtual bool AsBool { get { bool v; return bool.TryParse(Value, out v) ? v : AsInt != 0; } }

        public static bool operator ==(JSONNode a, object b) { return ReferenceEquals(a, b) || IsNull(a) && IsNull(b); }
        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
        static bool IsNull(object o) { return o is null || o is JSONMissing; }
        public override bool Equals(object o) { return this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static implicit operator JSONNode(string s) { return new JSONData(s); }
        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

        public static JSONNode Parse(string aJSON)
        {
            using (JsonDocument doc = JsonDocument.Parse(aJSON))
                return From(doc.RootElement);
        }

        static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONClass c = new JSONClass();
                    foreach (JsonProperty p in e.EnumerateObject()) c[p.Name] = From(p.Value);
                    return c;
                case JsonValueKind.Array:
                    JSONArray a = new JSONArray();
                    foreach (JsonElement i in e.EnumerateArray()) a.Add(From(i));
                    return a;
                case JsonValueKind.String:
                    return new JSONData(e.GetString());
                default:
                    return new JSONData(e.GetRawText());
            }
        }

        internal virtual void WriteTo(Utf8JsonWriter w) { w.WriteStringValue(Value); }

        public override string ToString()
        {
            using (System.IO.MemoryStream m = new System.IO.MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(m)) WriteTo(w);
                return System.Text.Encoding.UTF8.GetString(m.ToArray());
            }
        }
    }

    public class JSONData : JSONNode
    {
        string m_Data;
        public JSONData(string aData) { m_Data = aData; }
        public override string Value { get { return m_Data; } set { m_Data = value; } }
    }

    class JSONMissing : JSONNode { }

    public class JSONClass : JSONNode
    {
        readonly Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();
        public override JSONNode this[string aKey]
        {
            // A missing key reads as an empty value (AsInt 0, AsBool false) that still equals null.
            get { JSONNode n; return m_Dict.TryGetValue(aKey, out n) ? n : new JSONMissing(); }
            set { m_Dict[aKey] = value; }
        }
        public override int Count { get { return m_Dict.Count; } }
        internal override void WriteTo(Utf8JsonWriter w)
        {
            w.WriteStartObject();
            foreach (KeyValuePair<string, JSONNode> kv in m_Dict) { w.WritePropertyName(kv.Key); if (kv.Value == null) w.WriteNullValue(); else kv.Value.WriteTo(w); }
            w.WriteEndObject();
        }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> m_List = new List<JSONNode>();
        public override JSONNode this[int aIndex]
        {
            get { return aIndex >= 0 && aIndex < m_List.Count ? m_List[aIndex] : null; }
            set { if (aIndex >= 0 && aIndex < m_List.Count) m_List[aIndex] = value; else m_List.Add(value); }
        }
        public override int Count { get { return m_List.Count; } }
        public void Add(JSONNode aItem) { m_List.Add(aItem); }
        internal override void WriteTo(Utf8JsonWriter w)
        {
            w.WriteStartArray();
            foreach (JSONNode n in m_List) { if (n == null) w.WriteNullValue(); else n.WriteTo(w); }
            w.WriteEndArray();
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON) { return JSONNode.Parse(aJSON); }
    }
}
