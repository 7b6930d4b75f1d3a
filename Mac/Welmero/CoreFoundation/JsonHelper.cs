/*
 * Reads string values out of JSON text by substring search, without parsing it.
 */
using System;

namespace Welmero.CoreFoundation
{
  public class JsonHelper
  {
    public JsonHelper(string jsonContent)
    {
      mJsonContent = jsonContent;
    }

    private string mJsonContent = string.Empty;

    public string GetStringValueFromContent(string key)
    {
      string result = string.Empty;
      if (!key.Contains("\""))
      {
        key = "\"" + key + "\"";
      }
      // Key name is searched as "name":" including the opening quote of the value, so
      // {"name":"abc"} gives abc and the value ends at the next quote. Whitespace around the
      // colon, a missing key or a missing closing quote all give an empty string.
      key += ":\"";
      int startIndex = mJsonContent.IndexOf(key);
      if (startIndex < 0)
      {
        return result;
      }
      startIndex += key.Length;
      int endIndex = mJsonContent.IndexOf("\"", startIndex);
      if (endIndex < 0)
      {
        return result;
      }
      result = mJsonContent.Substring(startIndex, endIndex - startIndex);
      return result;
    }
  }
}
