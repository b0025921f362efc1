// Stand-in for SimpleJSON (JSON.Parse, JSONNode) used by the game's scripts; the parsing is done by System.Text.Json.
using System;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        /// <summary>The parsed tree; null for an empty text. Malformed text throws System.Text.Json.JsonException.</summary>
        public static JSONNode Parse(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return null;
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                return new JSONNode(doc.RootElement.Clone());
            }
        }
    }

    /// <summary>
    /// A read-only node of a parsed JSON tree. As in SimpleJSON, a missing key or index gives a
    /// missing node instead of throwing: it compares equal to null, converts to a null string,
    /// reads "" as Value, 0 as AsInt/AsFloat and has no children. A JSON null reads the same way
    /// except that its Value is "null".
    /// </summary>
    public class JSONNode
    {
        private JsonElement m_Element;
        private bool m_Missing;

        internal JSONNode(JsonElement element)
        {
            m_Element = element;
        }

        private JSONNode()
        {
            m_Missing = true;
        }

        /// <summary>A null reference, a missing node or a JSON null.</summary>
        private static bool IsNull(object o)
        {
            JSONNode node = o as JSONNode;
            return ReferenceEquals(o, null) || (!ReferenceEquals(node, null) && (node.m_Missing || node.m_Element.ValueKind == JsonValueKind.Null));
        }

        public JSONNode this[string key]
        {
            get
            {
                JsonElement child;
                if (!m_Missing && m_Element.ValueKind == JsonValueKind.Object && key != null && m_Element.TryGetProperty(key, out child))
                    return new JSONNode(child);
                return new JSONNode();
            }
        }

        /// <summary>The element at that index of an array, or the value of the index-th key of an object.</summary>
        public JSONNode this[int index]
        {
            get
            {
                if (index >= 0 && index < Count)
                {
                    if (m_Element.ValueKind == JsonValueKind.Array)
                        return new JSONNode(m_Element[index]);
                    int i = 0;
                    foreach (JsonProperty p in m_Element.EnumerateObject())
                    {
                        if (i++ == index)
                            return new JSONNode(p.Value);
                    }
                }
                return new JSONNode();
            }
        }

        public int Count
        {
            get
            {
                if (m_Missing)
                    return 0;
                if (m_Element.ValueKind == JsonValueKind.Array)
                    return m_Element.GetArrayLength();
                if (m_Element.ValueKind == JsonValueKind.Object)
                {
                    int count = 0;
                    foreach (JsonProperty p in m_Element.EnumerateObject())
                        count++;
                    return count;
                }
                return 0;
            }
        }

        /// <summary>The text of a string, number or bool; "" for an object, array or missing node.</summary>
        public string Value
        {
            get
            {
                if (m_Missing)
                    return "";
                switch (m_Element.ValueKind)
                {
                    case JsonValueKind.String: return m_Element.GetString();
                    case JsonValueKind.Number: return m_Element.GetRawText();
                    case JsonValueKind.True: return "true";
                    case JsonValueKind.False: return "false";
                    case JsonValueKind.Null: return "null";
                    default: return "";
                }
            }
        }

        /// <summary>The value read as a number (a number or a numeric string), truncated; 0 otherwise.</summary>
        public int AsInt
        {
            get { return (int)AsDouble; }
        }

        public float AsFloat
        {
            get { return (float)AsDouble; }
        }

        private double AsDouble
        {
            get
            {
                double v;
                if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                    return v;
                return 0.0;
            }
        }

        /// <summary>The JSON text of the node: objects and arrays as they were parsed, a string quoted; "" for a missing node.</summary>
        public override string ToString()
        {
            if (m_Missing)
                return "";
            return m_Element.GetRawText();
        }

        /// <summary>The Value; null for a missing node or a JSON null.</summary>
        public static implicit operator string(JSONNode node)
        {
            if (IsNull(node))
                return null;
            return node.Value;
        }

        public static bool operator ==(JSONNode a, object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
