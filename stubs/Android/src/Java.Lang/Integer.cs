namespace Java.Lang
{
    public sealed class Integer : Object
    {
        public Integer(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public override bool Equals(object obj) => obj is Integer other && other.Value.Equals(Value);

        public override int GetHashCode() => Value.GetHashCode();
    }
}
