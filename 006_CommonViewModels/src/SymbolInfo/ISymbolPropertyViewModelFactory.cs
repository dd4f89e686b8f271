/*
 * Wraps a header source and a value source into one symbol property row.
 */
using Common.Domain.ValueSources;
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolPropertyViewModelFactory
	{
		[NotNull]
		ISymbolPropertyViewModel Create([NotNull] IValueSourcePerDependency<string> headerSource, [NotNull] IValueSourcePerDependency<string> valueSource);
	}
}
