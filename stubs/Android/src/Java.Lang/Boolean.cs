namespace Java.Lang
{
    public sealed class Boolean : Object
    {
        public Boolean(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public override string ToString() => Value ? "true" : "false";

        public override bool Equals(object obj) => obj is Boolean other && other.Value.Equals(Value);

        public override int GetHashCode() => Value.GetHashCode();
    }
}
