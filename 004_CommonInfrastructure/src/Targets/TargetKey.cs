/*
 * Value-equality key that pairs a symbol alias with a target term for looking up shared targets.
 * Two keys are equal when the alias strings match ordinally and the terms match.
 */
using Common.Domain.ChartFrames;

namespace Common.Infrastructure.Targets
{
	public class TargetKey
	{
		public TargetKey(string symbolAlias, TargetTerm targetTerm)
		{
			SymbolAlias = symbolAlias;
			TargetTerm = targetTerm;
		}
		
		public string SymbolAlias { get; }
		
		public TargetTerm TargetTerm { get; }

		private bool Equals(TargetKey other)
		{
			return string.Equals(SymbolAlias, other.SymbolAlias) && TargetTerm == other.TargetTerm;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// This is an exact type check, so an instance of a subclass never equals a TargetKey.
			if (obj.GetType() != GetType()) return false;
			return Equals((TargetKey) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				return ((SymbolAlias != null ? SymbolAlias.GetHashCode() : 0) * 397) ^ (int) TargetTerm;
			}
		}
	}
}
