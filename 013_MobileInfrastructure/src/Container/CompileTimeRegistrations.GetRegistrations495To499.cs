/*
 * Maps a requested service type to its component registrations by exact full-name match. Each
 * GetRegistrations method tests serviceType.FullName against a fixed list of names and returns at
 * the first hit. What it returns is whatever CreateRegistrations builds from the implementation
 * type, the instance kind, the ownership and the service types to expose. The methods share no
 * state, and each name shown appears in only one method, so which method is asked decides whether
 * a type is found. A miss on every test falls through to the shared EmptyArray.
 */
using System;

namespace Mobile.Infrastructure.Container {

	public partial class CompileTimeRegistrations : global::Core.Container.Registry.ICompileTimeRegistrations {

		/// <summary>
		/// Each lookup compares the full type name as a string. Renaming or moving a type without
		/// updating its string makes that lookup return the empty array.
		/// </summary>
		static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations495(global::System.Type serviceType) {
			// String == here is ordinal and case-sensitive. A type whose FullName is null, such as
			// a generic type parameter, fails every test and gets EmptyArray. A null serviceType
			// throws NullReferenceException at this first comparison.
			if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IStrategyProvidersSearchTypeToProtoTypeConverter") {
				// Every entry here pairs PerDependency with Owned.Externally and Single with
				// Owned.ByContainer.
				return CreateRegistrations(typeof(global::Mobile.Domain.Copy.StrategyProviders.StrategyProvidersSearchTypeToProtoTypeConverter), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new global::System.Type[] { typeof(global::Mobile.Domain.Copy.StrategyProviders.IStrategyProvidersSearchTypeToProtoTypeConverter) });
			}
			// Matched on the interface name, and the interface is the only exposed type, so asking
			// this method for FollowerTimeWeightedRoiTranslator itself finds nothing.
			if (serviceType.FullName == "Mobile.Infrastructure.Translators.IFollowerTimeWeightedRoiTranslator") {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Translators.FollowerTimeWeightedRoiTranslator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Mobile.Infrastructure.Translators.IFollowerTimeWeightedRoiTranslator) });
			}
			// Here the concrete class is both the name matched and the sole exposed type; no
			// interface name leads to it in this method.
			if (serviceType.FullName == "Mobile.Infrastructure.TestInstrumentation.GarbageCollection.GCReportService") {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.TestInstrumentation.GarbageCollection.GCReportService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Mobile.Infrastructure.TestInstrumentation.GarbageCollection.GCReportService) });
			}
			// Same shape as the entry above: registered and exposed only under its own concrete
			// name.
			if (serviceType.FullName == "Mobile.Infrastructure.Lazy.LazyBlotterAssertService") {
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Lazy.LazyBlotterAssertService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Mobile.Infrastructure.Lazy.LazyBlotterAssertService) });
			}
			// The requested name and the single exposed type are the same interface, with
			// EmailValidator behind it.
			if (serviceType.FullName == "Mobile.ViewModels.Validation.IEmailValidator") {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Validation.EmailValidator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Mobile.ViewModels.Validation.IEmailValidator) });
			}
			// Each test returns at once, so the order of tests would only matter for a repeated
			// name, and no name repeats.
			if (serviceType.FullName == "Mobile.ViewModels.Cancellation.ISingularCancellationTokenProvider") {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Cancellation.SingularCancellationTokenProvider), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new global::System.Type[] { typeof(global::Mobile.ViewModels.Cancellation.ISingularCancellationTokenProvider) });
			}
			// No match is an empty array, never null.
			return EmptyArray;
		}

		/// <summary>
		/// Holds a single test. The implementation sits under Common.Infrastructure while the
		/// requested and exposed interface is in Common.Domain, so the string and the typeof each
		/// follow their own namespace.
		/// </summary>
		static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations496(global::System.Type serviceType) {
			if (serviceType.FullName == "Common.Domain.CId.IHubAuthTokenService") {
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.HubAuthTokenService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Common.Domain.CId.IHubAuthTokenService) });
			}
			return EmptyArray;
		}

		/// <summary>
		/// Four tests, three Single and one PerDependency; any other name returns EmptyArray.
		/// </summary>
		static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations497(global::System.Type serviceType) {
			if (serviceType.FullName == "Common.Infrastructure.Connection.QualityStatistics.IStatisticsReportService") {
				return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.QualityStatistics.StatisticsReportService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Common.Infrastructure.Connection.QualityStatistics.IStatisticsReportService) });
			}
			if (serviceType.FullName == "Common.Domain.Trading.Positions.IPositionRecalculationService") {
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Repositories.Positions.Calculations.PositionRecalculationService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Common.Domain.Trading.Positions.IPositionRecalculationService) });
			}
			if (serviceType.FullName == "Common.Infrastructure.Server.ChartSource.ITimeBarMutator") {
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.ChartSource.TimeBarMutator), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Common.Infrastructure.Server.ChartSource.ITimeBarMutator) });
			}
			// Only the WithQuotes name is tested, so a request for ISymbolSelectorViewModel alone
			// does not reach this entry through this method, even though the entry exposes that
			// type.
			if (serviceType.FullName == "Mobile.ViewModels.SymbolSelector.ISymbolSelectorViewModelWithQuotes") {
				// The last array lists every service type the registration is exposed as. This
				// entry and the one below expose two types.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.SymbolSelector.SymbolSelectorViewModelWithQuotes), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new global::System.Type[] { typeof(global::Mobile.ViewModels.SymbolSelector.ISymbolSelectorViewModelWithQuotes), typeof(global::Mobile.ViewModels.SymbolSelector.ISymbolSelectorViewModel) });
			}
			return EmptyArray;
		}

		/// <summary>
		/// Two tests: one matched on an interface name, one on a concrete class name.
		/// </summary>
		static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations498(global::System.Type serviceType) {
			if (serviceType.FullName == "Common.Infrastructure.Connection.Managers.ServerStateMachine.IServerConnectionStateContext") {
				return CreateRegistrations(typeof(global::Common.Infrastructure.Connection.Managers.ServerStateMachine.ServerConnectionStateContext), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Common.Infrastructure.Connection.Managers.ServerStateMachine.IServerConnectionStateContext) });
			}
			// A request by IMainApplicationInitializedSignalService has no test in this method,
			// although that interface is exposed here.
			if (serviceType.FullName == "Mobile.Infrastructure.Application.Startup.MainApplicationInitializedSignalService") {
				// Matched on the concrete type name, but the interface is also listed as an
				// exposed service type.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Application.Startup.MainApplicationInitializedSignalService), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Mobile.Domain.Application.IMainApplicationInitializedSignalService), typeof(global::Mobile.Infrastructure.Application.Startup.MainApplicationInitializedSignalService) });
			}
			return EmptyArray;
		}

		/// <summary>
		/// Two tests: one Single infrastructure service and one PerDependency view model.
		/// </summary>
		static global::Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations499(global::System.Type serviceType) {
			if (serviceType.FullName == "Common.Domain.Symbols.Quotes.IQuoteTimeStampSubscriptionManager") {
				return CreateRegistrations(typeof(global::Common.Infrastructure.Server.Symbol.QuoteTimeStampSubscriptionManager), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.ByContainer, new global::System.Type[] { typeof(global::Common.Domain.Symbols.Quotes.IQuoteTimeStampSubscriptionManager) });
			}
			// Every namespace segment of this string must equal the type's real one; the typeof on
			// the next line is checked by the compiler, the string is not.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard.IFollowerRoiCardViewModel") {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard.FollowerRoiCardViewModel), global::Core.Container.Attributes.InstanceKind.PerDependency, global::Core.Container.Build.Owned.Externally, new global::System.Type[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard.IFollowerRoiCardViewModel) });
			}
			return EmptyArray;
		}

	}

}
