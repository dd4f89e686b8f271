using System;

namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
	/// <summary>
	/// Starts the Blotter feature the first time the Blotter app is activated.
	/// </summary>
	public interface IBlotterLazyFeatureLoader : IDisposable
	{
	}
}
