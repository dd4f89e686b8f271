/*
 * Supplies the current language as a string, or null when none is available.
 */
using JetBrains.Annotations;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexLanguageProvider
	{
		[CanBeNull]
		string TryGetCurrentLanguage();
	}
}
