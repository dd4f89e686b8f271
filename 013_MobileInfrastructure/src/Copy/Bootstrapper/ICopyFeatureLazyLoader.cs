using System;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
	/// <summary>
	/// Starts the Copy feature the first time the Copy app is activated.
	/// </summary>
	public interface ICopyFeatureLazyLoader : IDisposable
	{
	}
}
