namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Write emits this value through the writer; JsonTypeCode identifies its kind.
    /// </summary>
    public interface IJsonType
    {
        void Write(IJsonWriter writer);

        JsonTypeCode JsonTypeCode { get; }
    }
}
