namespace quameVik.CoreFoundation
{
    public interface IJsonWriter
    {
        /// <summary>
        /// Begin and end calls must pair, and inside an object a name precedes each value.
        /// </summary>
        void WriteBeginArray();

        void WriteEndArray();

        void WriteBeginObject();

        void WriteEndObject();

        void WriteName(string value);

        void WriteValue(string value);
    }
}
