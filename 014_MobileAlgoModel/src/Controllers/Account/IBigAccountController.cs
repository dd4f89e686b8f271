/*
 * Pushes account data through a message channel and signals each change.
 */
using System;

namespace Mobile.AlgoModel.Controllers.Account
{
	public interface IBigAccountController : IDisposable
	{
		void SendInitializeAccountMessage();
		event Action Changed;
	}
}
