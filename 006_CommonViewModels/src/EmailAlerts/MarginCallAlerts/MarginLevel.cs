/*
 * Immutable pair of a margin level and its hint text; equality, hashing and ToString use only
 * Level.
 */
namespace Common.ViewModels.EmailAlerts.MarginCallAlerts
{
	public class MarginLevel
	{
		public MarginLevel(decimal level, string hint)
		{
			Level = level;
			Hint = hint;
		}

		public decimal Level { get; }

		public string Hint { get; }

		private bool Equals(MarginLevel other) => Level == other.Level;

		public override bool Equals(object? obj)
		{
			if (ReferenceEquals(null, obj))
				return false;

			if (ReferenceEquals(this, obj))
				return true;

			// An object of a derived type never equals a MarginLevel, even when the Level values
			// match.
			if (obj.GetType() != GetType())
				return false;

			return Equals((MarginLevel)obj);
		}

		public override int GetHashCode() => Level.GetHashCode();

		public static bool operator ==(MarginLevel first, MarginLevel second)
		{
			// Static object.Equals returns true for two nulls and false for exactly one null, and
			// only then calls the override.
			return Equals(first, second);
		}
		
		public static bool operator !=(MarginLevel first, MarginLevel second) => !(first == second);

		public override string ToString() => $"{Level}";
	}
}
