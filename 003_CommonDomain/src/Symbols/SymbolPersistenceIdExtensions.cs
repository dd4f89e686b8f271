/*
 * Serializes a SymbolPersistenceId as its name, a newline and the unified id if there is one,
 * parses that form back, and compares two ids. Serialize always writes the separator, so "A\n"
 * round-trips to name A with no id, and an empty name reads back as null. Two ids match when their
 * names are equal, or else when they share a non-null unified id.
 */
using System.Linq;

namespace Common.Domain.Symbols
{
	public static class SymbolPersistenceIdExtensions
	{
		public const char Separator = '\n';

		public static SymbolPersistenceId Deserialize(this string value)
		{
			if (string.IsNullOrEmpty(value))
				return SymbolPersistenceId.Empty;

			var splits = value.Split(Separator).ToArray();
			string name = splits[0];

			if (string.IsNullOrEmpty(name))
				name = null;

			int? unifiedId = null;
			// Anything other than exactly one separator followed by an integer leaves the id null.
			if (splits.Length == 2 && int.TryParse(splits[1], out int id))
				unifiedId = id;

			return new SymbolPersistenceId(name, unifiedId);
		}

		public static string Serialize(this SymbolPersistenceId symbolPersistenceId)
		{
			if (symbolPersistenceId.UnifiedId == null)
			{
				return $"{symbolPersistenceId.Name}{Separator}";
			}

			return $"{symbolPersistenceId.Name}{Separator}{symbolPersistenceId.UnifiedId}";
		}

		public static bool IsSameSymbol(this SymbolPersistenceId symbolPersistenceId,
		                                SymbolPersistenceId otherSymbolPersistenceId)
		{
			if (symbolPersistenceId.Name == otherSymbolPersistenceId.Name)
			{
				return true;
			}

			// The same symbol can appear under different aliases,
			// and the easiest way to compare these kind symbols is to check their unified id.
			if (symbolPersistenceId.UnifiedId == null)
			{
				return false;
			}

			return symbolPersistenceId.UnifiedId == otherSymbolPersistenceId.UnifiedId;
		}
	}
}
