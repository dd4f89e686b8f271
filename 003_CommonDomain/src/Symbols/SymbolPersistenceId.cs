using System;

namespace Common.Domain.Symbols
{
	/// <summary>
	/// What is stored to find a symbol again later: its name and, when known, the unified id that
	/// stays the same across the symbol's aliases.
	/// </summary>
	public readonly struct SymbolPersistenceId : IEquatable<SymbolPersistenceId>
	{
		public static readonly SymbolPersistenceId Empty = new SymbolPersistenceId(null, null);

		public SymbolPersistenceId(string name, int? unifiedId)
		{
			Name = name;
			UnifiedId = unifiedId;
		}

		public string Name { get; }

		public int? UnifiedId { get; }

		public bool Equals(SymbolPersistenceId other)
		{
			return Name == other.Name && UnifiedId == other.UnifiedId;
		}

		public override bool Equals(object obj)
		{
			return obj is SymbolPersistenceId other && Equals(other);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				return ((Name?.GetHashCode() ?? 0) * 397) ^ UnifiedId.GetHashCode();
			}
		}

		public override string ToString()
		{
			return this.Serialize();
		}
	}
}
