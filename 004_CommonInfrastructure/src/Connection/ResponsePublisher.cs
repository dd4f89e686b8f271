/*
 * Dispatches incoming responses to callbacks registered by response type. A response is published
 * under its runtime type and then under each extra type given, so one response can reach handlers
 * of a base type or interface, because only exact type keys match. Each instance keeps its own
 * registry, since a new instance is created per dependency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Connection.Connection;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Extensions;


namespace Common.Infrastructure.Connection
{
	[Export(InstanceKind.PerDependency, typeof(IResponsePublisher))]
	public class ResponsePublisher : IResponsePublisher
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ResponsePublisher");
		private readonly IDevFailService _devFailService;
		private readonly IResponsePublisherPerformanceMonitor _responsePublisherPerformanceMonitor;

		/// <summary>
		/// Lists keep registration order and allow duplicates, so registering the same callback
		/// twice makes it run twice.
		/// </summary>
		private readonly Dictionary<Type, IList<ICallbackWithCmdIdWrapper>> _registeredCallbacks =
			new Dictionary<Type, IList<ICallbackWithCmdIdWrapper>>();

		public ResponsePublisher(IDevFailService devFailService, IResponsePublisherPerformanceMonitor responsePublisherPerformanceMonitor)
		{
			_devFailService = devFailService;
			_responsePublisherPerformanceMonitor = responsePublisherPerformanceMonitor;
		}

		public void PublishResponse(object response, string cmdId, params Type[] additionalResponseTypes)
		{
			// Passing the runtime type again in additionalResponseTypes would deliver the response
			// twice to those handlers.
			PublishByType(response, response.GetType(), cmdId);

			foreach(var additionalResponseType in additionalResponseTypes)
			{
				PublishByType(response, additionalResponseType, cmdId);
			}
		}

		public void RegisterCallback<TResponse>(Action<TResponse, string> callback)
		{
			if(!_registeredCallbacks.ContainsKey(typeof (TResponse)))
			{
				_registeredCallbacks.Add(typeof (TResponse), new List<ICallbackWithCmdIdWrapper>());
			}
			CallbackWithCmdIdWrapper<TResponse> callbackWrapper = new CallbackWithCmdIdWrapper<TResponse>(callback);
			_registeredCallbacks[typeof (TResponse)].Add(callbackWrapper);
		}

		public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
		{
			IList<ICallbackWithCmdIdWrapper> callbackList;
			if(_registeredCallbacks.TryGetValue(typeof (TResponse), out callbackList))
			{
				callbackList.Remove(new CallbackWithCmdIdWrapper<TResponse>(callback));
			}
		}

		private void PublishByType(object response, Type responseType, string cmdId)
		{
			IList<ICallbackWithCmdIdWrapper> registeredCallbacksForType;
			// Types with no registered list skip the performance monitor entirely.
			if(!_registeredCallbacks.TryGetValue(responseType, out registeredCallbacksForType))
			{
				return;
			}
			_responsePublisherPerformanceMonitor.BeforeResponseHandled();
			// Iterating a copy lets a callback register or unregister during dispatch without
			// breaking the loop.
			foreach(var registeredCallback in registeredCallbacksForType.ToArray())
			{
				try
				{
					registeredCallback.Invoke(response, cmdId);
				}
				catch(Exception e)
				{
					// A throwing callback is logged and handed to FailIfNeeded, and the remaining
					// callbacks still run.
					_logger.Error(e, "Can't publish response");
					_devFailService.FailIfNeeded(e);
				}
			}
			_responsePublisherPerformanceMonitor.AfterResponseHandled(responseType);
		}
	}
}
