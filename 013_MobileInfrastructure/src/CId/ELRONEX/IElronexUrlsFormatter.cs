/*
 * Builds a non-null URL from a template and an optional one-time token.
 */
using JetBrains.Annotations;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexUrlsFormatter
	{
		[NotNull]
		string Format([NotNull] string elronexUrlTemplate, [CanBeNull] string oneTimeToken);
	}
}
