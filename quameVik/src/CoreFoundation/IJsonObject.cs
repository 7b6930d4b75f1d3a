namespace quameVik.CoreFoundation
{
    public interface IJsonObject : IJsonType
    {
    }
}
