using System;

namespace Mobile.Infrastructure.Localization
{
	/// <summary>
	/// Applies a change of the application language.
	/// </summary>
	public interface ILanguageSwitchHandler : IDisposable
	{
	}
}
