using System;
using System.CodeDom.Compiler;
using Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers;
using Common.Infrastructure.Configuration;
using Common.Infrastructure.Connection;
using Common.Infrastructure.Connection.Factories;
using Common.Infrastructure.Http;
using Common.Infrastructure.Instrumentation.IntelligenceLogging;
using Common.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Common.Infrastructure.Instrumentation.Log;
using Common.Infrastructure.Repositories.Caching;
using Common.Infrastructure.Server.Quotes;
using Common.Infrastructure.Server.SplitRangeRequester;
using Common.Infrastructure.Server.TickData;
using Common.Infrastructure.Services;
using Common.Infrastructure.Chunks;
using Core.Container.Build;
using Core.Container.Modules;
using Common.Connection.Chunks;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Factories;
using Core.Connection.Protobuf.Server.Common;
using Common.Domain.Application;
using Common.Domain.Connection;

namespace Common.Infrastructure
{
	public class AssemblyModule : IAssemblyModule
	{
		public void RegisterServices(IContainerBuilder builder)
		{
			builder.RegisterInstancePerDependencyGeneric(typeof(SplitRangeRequester<,,>)).As(typeof(ISplitRangeRequester<,,>));
			
			builder.RegisterInstancePerDependencyGeneric(typeof(ChunkyListRequestFactory<,>)).As(typeof(IChunkyListRequestFactory<,>));
			builder.RegisterSingleInstanceGeneric(typeof(ProtoFileStorage<>)).As(typeof(IProtoFileStorage<>));
			builder.RegisterSingleInstanceGeneric(typeof(CacheFileStorageReader<>)).As(typeof(ICacheFileStorageReader<>));
			builder.RegisterSingleInstanceGeneric(typeof(CacheFileStorageWriter<>)).As(typeof(ICacheFileStorageWriter<>));
			builder.RegisterInstancePerDependencyGeneric(typeof(SubscriptionAggregator<>)).As(typeof(ISubscriptionAggregator<>));
			builder.RegisterInstancePerDependencyGeneric(typeof(Common.Connection.Implementation.Chunks.ChunkyStrategy<,>)).As(typeof(IChunkyStrategy<,>));
			builder.RegisterInstancePerDependency<ChunkyStrategyForTickData, IChunkyStrategy<ProtoTickData, DateTime>>();
			builder.RegisterSingleInstance<HttpWebRequestFactoryWithDecompression, IHttpWebRequestFactory>();
			builder.RegisterSingleInstance<ApplicationStateSerializer, IApplicationStateSerializer>();
			builder.RegisterSingleInstance<SocketExceptionHandler, ISocketExceptionHandler>();
			builder.RegisterSingleInstance<ApplicationStateSerializer, IApplicationStateSerializer>();
			builder.RegisterSingleInstance<EndPointFactory, IEndPointFactory>();
			builder.RegisterSingleInstance<StreamFactory, IStreamFactory>();
			builder.RegisterSingleInstance<ProtobufVersionService, IProtobufVersionService>();
			builder.RegisterInstancePerDependency<ZipArchiverService, IZipArchiverService>();
			
			builder.RegisterSingleInstance<IdentifiedUserPropertiesHandler, IUserPropertiesHandler>();
			builder.RegisterSingleInstance<AwaitIdentificationUserPropertiesHandler, IAwaitIdentificationUserPropertiesHandler, IUserPropertiesHandler>();
			
			builder.RegisterInstancePerDependencyGeneric(typeof(Cache<,>)).As(typeof(ICache<,>));

			builder.RegisterInstancePerDependencyGeneric(typeof(CTraderChunkyRequester<,,,>)).As(typeof(IChunkyRequester<,,,>));
		}
	}

	public class AssemblyModuleForRootContainer : IAssemblyModule
	{
		public void RegisterServices(IContainerBuilder builder)
		{
			builder.RegisterSingleInstance<LogServiceProvider, ILogServiceProvider>();
			builder.RegisterSingleInstance<InstrumentationConfigurationService, IInstrumentationConfigurationService>();
		}
	}

	[GeneratedCode("cDeployer", null)]
	public class GeneratedAssemblyModule : IAssemblyModule
	{
		public void RegisterServices(IContainerBuilder builder)
		{
		}
	}
}
