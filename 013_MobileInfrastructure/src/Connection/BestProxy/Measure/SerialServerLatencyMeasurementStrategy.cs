/*
 * Measures latency from the device to every proxy in the stored proxy configuration and records
 * the best result per host in the cloud parameters memento. MeasureLatencyToProxies walks the list
 * one proxy at a time on the thread pool, then completes the returned promise with Success on the
 * main thread. Each proxy gets its own connection sampled three times, and a proxy that throws
 * gets a null latency while the loop moves on.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Parameters;
using Common.Infrastructure.Connection.Connections.BestProxy.Measure;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Tasks;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Connection.BestProxy.Measure
{
	[Export(InstanceKind.Single, typeof(ILatencyMeasurementStrategy))]
	public sealed class SerialServerLatencyMeasurementStrategy : ILatencyMeasurementStrategy
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SerialServerLatencyMeasurementStrategy");

        /// <summary>
        /// Samples per proxy; only the lowest one is kept.
        /// </summary>
        private const int MeasureCount = 3;

        private readonly IFactory<ConnectionEndPoint, IProxyLatencyMeasureConnection> _proxyLatencyMeasureConnectionFactory;

        private readonly ICloudParametersMementoWrapper _mementoWrapper;

        private readonly IServerParametersService _serverParametersService;

        private readonly ITaskSchedulersProvider _taskSchedulersProvider;
        private readonly ITaskFactory _taskFactory;

		public SerialServerLatencyMeasurementStrategy(
			IFactory<ConnectionEndPoint, IProxyLatencyMeasureConnection> proxyLatencyMeasureConnectionFactory,
			ITaskSchedulersProvider taskSchedulersProvider,
			IServerParametersService serverParametersService,
            ICloudParametersMementoWrapper mementoWrapper,
            ITaskFactory taskFactory)
        {
            _proxyLatencyMeasureConnectionFactory = proxyLatencyMeasureConnectionFactory;
            _mementoWrapper = mementoWrapper;
            _serverParametersService = serverParametersService;
            _taskSchedulersProvider = taskSchedulersProvider;
            _taskFactory = taskFactory;
        }

        public IPromise<PromiseResult> MeasureLatencyToProxies()
		{
            var promise = new Promise<PromiseResult>();
            // MeasureSingleProxy catches exceptions, so the loop reaches every proxy. ContinueWith
            // runs once the task finishes, and the promise is completed with Success whatever the
            // individual results.
            _taskFactory.StartNew(() =>
                _mementoWrapper.ProxyConfiguration.ProxyInfos.ForEach(MeasureSingleProxy), _taskSchedulersProvider.ThreadPool)
                .ContinueWith(task => promise.RaiseCompleted(PromiseResult.Success), _taskSchedulersProvider.MainThread);
		    return promise;
		}

        private void MeasureSingleProxy(ProxyInfo proxy)
        {
            try
            {
                MeasureLatency(proxy);
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, $"Exception happened during latency measurement to {proxy.FormatForLog()}.");
                // Null replaces any value for this host, including a best latency written by
                // MeasureLatency before a later sample threw.
                _mementoWrapper.SetUser2ProxyLatency(proxy.HostName, null);
            }
        }

        private void MeasureLatency(ProxyInfo endPoint)
		{
            // Host name and IP come from the proxy entry, the port from the server's web-socket
            // port setting.
            var remoteEndPoint = new ConnectionEndPoint(endPoint.HostName, endPoint.IPAddress, _serverParametersService.ServerWebSocketPort);
		    // The using block disposes the connection even when Connect or a sample throws.
		    using (var connection = _proxyLatencyMeasureConnectionFactory.Create(remoteEndPoint))
		    {
		        connection.Connect();
				// Starting at MaxValue guarantees the first sample is stored.
				TimeSpan bestLatency = TimeSpan.MaxValue;
		        for (int i = 0; i < MeasureCount; i++)
		        {
		            var latency = connection.MeasureLatency();
					// The memento is written only on improvement. Example: samples 80, 50, 60 ms
					// write 80 then 50, leaving 50.
					if (latency < bestLatency)
					{
						bestLatency = latency;
						_mementoWrapper.SetUser2ProxyLatency(remoteEndPoint.Host, bestLatency);
						_logger.Info($"set latency {bestLatency} to {remoteEndPoint.Host}");
					}
                }
		    }
		}
	}
}
