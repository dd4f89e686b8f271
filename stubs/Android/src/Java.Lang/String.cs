using System.Collections;

namespace Java.Lang
{
    public sealed class String : Object, ICharSequence
    {
        private readonly string _value;

        public String(string value)
        {
            _value = value ?? string.Empty;
        }

        public char CharAt(int index) => _value[index];

        public int Length() => _value.Length;

        public ICharSequence SubSequenceFormatted(int start, int end) => new String(_value.Substring(start, end - start));

        public IEnumerator<char> GetEnumerator() => _value.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => _value;

        public override bool Equals(object obj) => obj is String other && other._value == _value;

        public override int GetHashCode() => _value.GetHashCode();

        public static implicit operator String(string value) => value == null ? null : new String(value);
    }
}
