using System;
using System.Collections.Generic;

namespace quameVik.CoreFoundation
{
    [Serializable]
    public class JsonArray : List<IJsonType>, IJsonType
    {
        public void Write(IJsonWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            writer.WriteBeginArray();
            foreach (IJsonType item in this)
            {
                item.Write(writer);
            }
            writer.WriteEndArray();
        }

        public JsonTypeCode JsonTypeCode
        {
            get { return JsonTypeCode.Array; }
        }

        public static implicit operator JsonArray(JsonNull value)
        {
            return null;
        }
    }
}
