/*
 * Maps a required system language string to a result that may be null.
 */
using JetBrains.Annotations;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexLanguageTranslator
	{
		[CanBeNull]
		string TryTranslate([NotNull] string systemLanguage);
	}
}
