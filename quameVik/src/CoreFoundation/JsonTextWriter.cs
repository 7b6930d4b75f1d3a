using System;
using System.Collections.Generic;
using System.Text;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Writes JSON text: commas go between the members of an object and the items of an array.
    /// </summary>
    public class JsonTextWriter : IJsonWriter
    {
        private readonly StringBuilder _text = new StringBuilder();

        // For each open object or array: whether it holds a member yet.
        private readonly Stack<bool> _hasItems = new Stack<bool>();

        private bool _afterName;

        public void WriteBeginArray()
        {
            BeginValue();
            _text.Append('[');
            _hasItems.Push(false);
        }

        public void WriteEndArray()
        {
            _hasItems.Pop();
            _text.Append(']');
        }

        public void WriteBeginObject()
        {
            BeginValue();
            _text.Append('{');
            _hasItems.Push(false);
        }

        public void WriteEndObject()
        {
            _hasItems.Pop();
            _text.Append('}');
        }

        public void WriteName(string value)
        {
            BeginValue();
            _text.Append(JsonString.Enquote(value)).Append(':');
            _afterName = true;
        }

        public void WriteValue(string value)
        {
            BeginValue();
            _text.Append(value);
        }

        private void BeginValue()
        {
            if (_afterName)
            {
                _afterName = false;
                return;
            }
            if (_hasItems.Count > 0)
            {
                if (_hasItems.Peek())
                    _text.Append(',');
                _hasItems.Pop();
                _hasItems.Push(true);
            }
        }

        public override string ToString()
        {
            return _text.ToString();
        }
    }
}
