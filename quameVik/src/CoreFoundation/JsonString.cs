using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace quameVik.CoreFoundation
{
    [Serializable]
    [DebuggerDisplay("{_value}")]
    public sealed class JsonString : JsonTypeSkeleton, IJsonString
    {
        private readonly string _value;

        public static readonly JsonString Empty = new JsonString(string.Empty);

        public JsonString(string value) : base(JsonTypeCode.String)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// The writer gets the quoted text with JSON escapes.
        /// </summary>
        public override void Write(IJsonWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            writer.WriteValue(Enquote(_value));
        }

        public static string Enquote(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length + 2);
            sb.Append('"');
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (ch < ' ')
                            sb.Append("\\u").Append(((int)ch).ToString("x4", CultureInfo.InvariantCulture));
                        else
                            sb.Append(ch);
                        break;
                }
            }
            sb.Append('"');
            return sb.ToString();
        }

        public override string ToString()
        {
            return _value;
        }

        public override bool Equals(object obj)
        {
            return obj is JsonString && Equals((JsonString)obj);
        }

        public bool Equals(IJsonString other)
        {
            return other != null && _value == other.Value;
        }

        public bool Equals(string other)
        {
            return _value == other;
        }

        public int CompareTo(string other)
        {
            return string.CompareOrdinal(_value, other);
        }

        public int CompareTo(IJsonString other)
        {
            return other == null ? 1 : string.CompareOrdinal(_value, other.Value);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public static implicit operator JsonString(string value)
        {
            return string.IsNullOrEmpty(value) ? Empty : new JsonString(value);
        }

        public static implicit operator JsonString(JsonNull value)
        {
            return null;
        }
    }
}
