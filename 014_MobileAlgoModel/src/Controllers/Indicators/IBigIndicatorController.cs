/*
 * Two disposable controllers that surface log items. One also creates an indicator instance and
 * reports a creation failure; the other accepts log messages by type.
 */
using System;
using System.Collections.Generic;
using Mobile.CrossDomain.Messages.FromSmallDomain.Log;

namespace Mobile.AlgoModel.Controllers.Indicators
{
	public interface IBigIndicatorController : IDisposable
	{
		event Action<IEnumerable<LogItem>> LogAdded;
		event Action<Exception> InstanceCreationFailed;
		void CreateInstance();
	}
}

namespace Mobile.AlgoModel.Controllers
{
	public interface IBigLogController : IDisposable
	{
		event Action<IEnumerable<LogItem>> LogAdded;
		void InvokeLogAdded(dorlaTor.API.Internals.LogMessageType messageType, string message);
	}
}
