using System;
using System.Globalization;
using System.Text;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Reads JSON text into JsonObject, JsonArray, JsonString, JsonNumber, JsonBoolean and JsonNull.
    /// </summary>
    public class JsonParser
    {
        private readonly string _text;
        private int _pos;

        private JsonParser(string text)
        {
            _text = text;
        }

        /// <summary>
        /// The value the text holds; text that is not JSON throws FormatException.
        /// </summary>
        public static IJsonType ToObject(string json)
        {
            JsonParser parser = new JsonParser(json);
            IJsonType value = parser.ReadValue();
            parser.SkipWhite();
            if (parser._pos < parser._text.Length)
                throw parser.Error();
            return value;
        }

        public static JsonString ParseString(string json)
        {
            return (JsonString)ToObject(json);
        }

        private IJsonType ReadValue()
        {
            SkipWhite();
            if (_pos >= _text.Length)
                throw Error();
            char ch = _text[_pos];
            switch (ch)
            {
                case '{': return ReadObject();
                case '[': return ReadArray();
                case '"': return new JsonString(ReadString());
                case 't': ReadWord(JsonBoolean.TrueString); return JsonBoolean.True;
                case 'f': ReadWord(JsonBoolean.FalseString); return JsonBoolean.False;
                case 'n': ReadWord(JsonNull.Text); return JsonNull.Value;
            }
            if (ch == '-' || char.IsDigit(ch))
                return ReadNumber();
            throw Error();
        }

        private JsonObject ReadObject()
        {
            JsonObject obj = new JsonObject();
            _pos++;
            SkipWhite();
            if (Peek() == '}')
            {
                _pos++;
                return obj;
            }
            while (true)
            {
                SkipWhite();
                if (Peek() != '"')
                    throw Error();
                string name = ReadString();
                SkipWhite();
                Expect(':');
                obj[name] = ReadValue();
                SkipWhite();
                if (Peek() == ',')
                {
                    _pos++;
                    continue;
                }
                Expect('}');
                return obj;
            }
        }

        private JsonArray ReadArray()
        {
            JsonArray array = new JsonArray();
            _pos++;
            SkipWhite();
            if (Peek() == ']')
            {
                _pos++;
                return array;
            }
            while (true)
            {
                array.Add(ReadValue());
                SkipWhite();
                if (Peek() == ',')
                {
                    _pos++;
                    continue;
                }
                Expect(']');
                return array;
            }
        }

        private string ReadString()
        {
            StringBuilder sb = new StringBuilder();
            _pos++;
            while (_pos < _text.Length)
            {
                char ch = _text[_pos++];
                if (ch == '"')
                    return sb.ToString();
                if (ch != '\\')
                {
                    sb.Append(ch);
                    continue;
                }
                if (_pos >= _text.Length)
                    break;
                ch = _text[_pos++];
                switch (ch)
                {
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        if (_pos + 4 > _text.Length)
                            throw Error();
                        sb.Append((char)int.Parse(_text.Substring(_pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        _pos += 4;
                        break;
                    default: sb.Append(ch); break;
                }
            }
            throw Error();
        }

        private JsonNumber ReadNumber()
        {
            int start = _pos;
            while (_pos < _text.Length && "+-0123456789.eE".IndexOf(_text[_pos]) >= 0)
                _pos++;
            double value;
            if (!double.TryParse(_text.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                throw Error();
            return new JsonNumber(value);
        }

        private void ReadWord(string word)
        {
            if (string.CompareOrdinal(_text, _pos, word, 0, word.Length) != 0)
                throw Error();
            _pos += word.Length;
        }

        private void Expect(char ch)
        {
            if (Peek() != ch)
                throw Error();
            _pos++;
        }

        private char Peek()
        {
            return _pos < _text.Length ? _text[_pos] : '\0';
        }

        private void SkipWhite()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
                _pos++;
        }

        private FormatException Error()
        {
            return new FormatException("JSON: unexpected text at " + _pos);
        }
    }
}
