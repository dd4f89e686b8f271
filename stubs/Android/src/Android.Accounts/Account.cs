namespace Android.Accounts
{
    public class Account : Java.Lang.Object, Android.OS.IParcelable
    {
        /// <summary>
        /// Accepts empty names and types; Android throws IllegalArgumentException.
        /// </summary>
        public Account(string name, string type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        public string Type { get; }

        public override bool Equals(object obj) => obj is Account a && a.Name == Name && a.Type == Type;

        public override int GetHashCode() => HashCode.Combine(Name, Type);

        public override string ToString() => $"Account {{name={Name}, type={Type}}}";
    }
}
