/*
 * Disposable wrapper that exposes a network connection as a stream.
 */
#pragma warning disable 1591
using System;
using System.IO;

namespace Core.Framework.Extension.Sockets
{
	public interface INetworkStream : IDisposable
	{
		Stream GetStream();
	}
}
