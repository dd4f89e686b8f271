/*
 * Declares a disposable stream wrapper that can authenticate as a client against a named host and
 * expose a Stream.
 */
using System;
using System.IO;

namespace Core.Framework.Extension.Sockets
{
	public interface ISslStream : IDisposable
	{
		void AuthenticateAsClient (string host);
		Stream GetStream ();
	}
}
