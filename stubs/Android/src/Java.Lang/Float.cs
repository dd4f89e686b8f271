namespace Java.Lang
{
    public sealed class Float : Object
    {
        public Float(float value)
        {
            Value = value;
        }

        public float Value { get; }

        /// <summary>
        /// A whole value prints as "1", unlike Java's "1.0".
        /// </summary>
        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public override bool Equals(object obj) => obj is Float other && other.Value.Equals(Value);

        public override int GetHashCode() => Value.GetHashCode();
    }
}
