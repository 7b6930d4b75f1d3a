/*
 * JsonObject is a string-keyed dictionary of JSON values that can serialize itself to an
 * IJsonWriter and render itself as an indented text dump. The Add overloads wrap CLR strings,
 * booleans and numbers in JsonString, JsonBoolean or JsonNumber before storing them. ToString
 * clears a StringBuilder kept in a field, then Log and LogArray walk nested objects and arrays
 * recursively, appending one line per value. Each ToString call overwrites what the previous call
 * wrote into that shared buffer.
 */
namespace quameVik.CoreFoundation
{
    using System;
    using System.Text;

    [System.Serializable()]
    public class JsonObject : System.Collections.Generic.Dictionary<String, IJsonType>, IJsonType, IJsonObject
    {
        /// <summary>
        /// Created on the first ToString call and reused afterwards, so repeated dumps do not
        /// allocate a new builder.
        /// </summary>
        System.Text.StringBuilder _log;
        public JsonObject()
        {
        }
        /// <summary>
        /// Serialization constructor that hands the stored entries to Dictionary so a serialized
        /// object can be rebuilt.
        /// </summary>
        protected JsonObject(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base (info, context)
        {
        }
        public void Write(IJsonWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            writer.WriteBeginObject();
            // Pairs are written in the dictionary's enumeration order, with each value writing its
            // own JSON form after its name.
            foreach (var kv in this)
            {
                writer.WriteName(kv.Key);
                kv.Value.Write(writer);
            }
            writer.WriteEndObject();
        }
        public void Add(String key, string item)
        {
            // Null and empty strings both map to the shared JsonString.Empty instance, as with the
            // other overloads, a duplicate key makes base.Add throw ArgumentException.
            if (string.IsNullOrEmpty(item))
            {
                base.Add(key, JsonString.Empty);
                return;
            }
            base.Add(key, new JsonString(item));
        }
        public void Add(String key, Boolean item)
        {
            // Stores one of the two shared JsonBoolean instances instead of creating a new one.
            base.Add(key, JsonBoolean.Get(item));
        }
        public void Add(String key, Byte item)
        {
            base.Add(key, new JsonNumber(item));
        }
        public void Add(String key, SByte item)
        {
            base.Add(key, new JsonNumber(item));
        }
        public void Add(String key, Int16 item)
        {
            base.Add(key, new JsonNumber(item));
        }
        public void Add(String key, UInt16 item)
        {
            base.Add(key, new JsonNumber(item));
        }
        public void Add(String key, Int32 item)
        {
            base.Add(key, new JsonNumber(item));
        }
        public void Add(String key, UInt32 item)
        {
            base.Add(key, new JsonNumber(item));
        }
        public void Add(String key, Int64 item)
        {
            base.Add(key, new JsonNumber(item));
        }
        public void Add(String key, UInt64 item)
        {
            base.Add(key, new JsonNumber(item));
        }
        public void Add(String key, Double item)
        {
            base.Add(key, new JsonNumber(item));
        }
        public JsonTypeCode JsonTypeCode
        {
            get
            {
                return JsonTypeCode.Object;
            }
        }
        /// <summary>
        /// Converting JsonNull yields a null reference, so a JSON null assigned to a JsonObject
        /// variable becomes C# null.
        /// </summary>
        public static implicit operator JsonObject(JsonNull value)
        {
            return null;
        }
        public override string ToString()
        {
            if (_log == null)
            {
                _log = new StringBuilder();
            }
            else
            {
                _log.Length = 0;
            }
            Log(this, 0);

            return _log.ToString();
        }
        private void AddLog(String line)
        {
            _log.AppendLine(line);
        }
        void Log(JsonObject obj, Int32 level)
        {
            var format = String.Empty;
            var indent = String.Empty;
            // The indent is level minus one groups of four spaces: level 0 or 1 gives none, level
            // 2 gives 4 spaces, and level 4 gives 12.
            for (var i = 0; i < level - 1; i++)
            {
                indent = indent + "    ";
            }
            format = indent + "    {0} : {1}";
            AddLog(indent + "object");
            AddLog(indent + "{");
            foreach (var item in obj)
            {
                // Dispatch uses the exact runtime type, so a subclass of one of these types falls
                // through to the final else branch.
                var type = item.Value.GetType();
                if (type == typeof(JsonBoolean))
                {
                    AddLog(String.Format(format, item.Key.PadRight(10, ' '), ((JsonBoolean)item.Value).ToString()));
                }
                else if (type == typeof(JsonNumber))
                {
                    AddLog(String.Format(format, item.Key.PadRight(10, ' '), ((JsonNumber)item.Value).ToString()));
                }
                else if (type == typeof(JsonString))
                {
                    AddLog(String.Format(format, item.Key.PadRight(10, ' '), ((JsonString)item.Value).ToString()));
                }
                else if (type == typeof(JsonNull))
                {
                    AddLog(String.Format(format, item.Key.PadRight(10, ' '), ((JsonNull)item.Value).ToString()));
                }
                else if (type == typeof(JsonArray))
                {
                    // Nested arrays and objects print without their key and start two levels
                    // deeper, so a child of the top-level object (level 0) is dumped at level 2
                    // with a four-space indent.
                    LogArray((JsonArray)item.Value, level + 2);
                }
                else if (type == typeof(JsonObject))
                {
                    Log((JsonObject)item.Value, level + 2);
                }
                else
                {
                    // Any other value type is printed through its own ToString, with the key
                    // padded on the left to 15 characters.
                    AddLog(String.Format(format, item.Key.PadLeft(15, ' '), item.Value.ToString()));
                }
            }
            AddLog(indent + "} ");
        }
        private void LogArray(JsonArray array, Int32 level)
        {
            var format = String.Empty;
            var indent = String.Empty;
            for (var i = 0; i < level - 1; i++)
            {
                indent = indent + "    ";
            }
            format = indent + "    {0}";
            AddLog(indent + "array");
            AddLog(indent + '[');
            foreach (var item in array)
            {
                var type = item.GetType();
                if (type == typeof(JsonBoolean))
                {
                    AddLog(String.Format(format, item.ToString()));
                }
                else if (type == typeof(JsonNumber))
                {
                    AddLog(String.Format(format, item.ToString()));
                }
                else if (type == typeof(JsonString))
                {
                    AddLog(String.Format(format, item.ToString()));
                }
                else if (type == typeof(JsonNull))
                {
                    AddLog(String.Format(format, item.ToString()));
                }
                else if (type == typeof(JsonArray))
                {
                    // Inside arrays nesting adds only one level, so an array at level 2 (4 spaces)
                    // puts an inner array at level 3 (8 spaces).
                    LogArray((JsonArray)item, level + 1);
                }
                else if (type == typeof(JsonObject))
                {
                    Log((JsonObject)item, level + 1);
                }
                else
                {
                    // Unmatched element types print a fixed marker line with no indent and no
                    // value.
                    AddLog("unknown type");
                }
            }
            AddLog(indent + ']');
        }
    }
}
