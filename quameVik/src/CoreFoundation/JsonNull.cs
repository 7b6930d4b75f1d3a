using System;

namespace quameVik.CoreFoundation
{
    [Serializable]
    public sealed class JsonNull : JsonTypeSkeleton
    {
        public const string Text = "null";

        public static readonly JsonNull Value = new JsonNull();

        private JsonNull() : base(JsonTypeCode.Null)
        {
        }

        public override void Write(IJsonWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            writer.WriteValue(Text);
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
