/*
 * Registers this assembly's services with the container. Open generic types map to their generic
 * interfaces, so each closed interface request resolves to the matching closed implementation.
 * Five modify actions are registered as single instances under the one service type IModifyAction.
 * Three troubleshooting state providers are registered both under
 * ITroubleshootingServiceStateProvider and as their own types. The subscription factory is scoped
 * per lifetime scope rather than being a single instance.
 */
using Common.Domain.Account;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection.Troubleshooting;
using Common.Domain.GuiSettings;
using Common.Domain.ReferenceCounter;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Time;
using Common.Domain.Trading.Positions.Modification;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Modules;

namespace Common.Domain
{
	/// <summary>
	///		Регистрация сервисов для контейнера.
	/// </summary>
	public class AssemblyModule : IAssemblyModule
	{
		#region Implementation of IAssemblyModule

		/// <summary>
		///		Регистрация сервисов.
		/// </summary>
		/// <param name="builder"> Builder коллекции сервисов. </param>
		public void RegisterServices(IContainerBuilder builder)
		{
			// Registered per dependency, unlike the single-instance registrations below, so
			// consumers do not share one counter through this registration.
			builder.RegisterInstancePerDependencyGeneric(typeof(ReferenceCounter.ReferenceCounter<,>)).As(typeof(IReferenceCounter<,>));
			// AsSelf lets the provider be resolved by its concrete type as well as through the
			// provider interface; the same pairing is used for the two connection state providers
			// further down.
			builder.RegisterSingleInstance<TimeInfoTroubleshootingProvider, ITroubleshootingServiceStateProvider>().AsSelf();
			builder.RegisterSingleInstanceGeneric(typeof(GuiSettings.GuiSettings<>)).As(typeof(IGuiSettings<>));
			builder.RegisterSingleInstanceGeneric(typeof(CachedGuiSettings<>)).As(typeof(ICachedGuiSettings<>));
			// All five implementations share IModifyAction as their service type, so deleting one
			// of these lines removes that action from what the container can supply for the
			// interface.
			builder.RegisterSingleInstance<NoneModifyAction, IModifyAction>();
			builder.RegisterSingleInstance<CloseModifyAction, IModifyAction>();
			builder.RegisterSingleInstance<PartialCloseModifyAction, IModifyAction>();
			builder.RegisterSingleInstance<IncreaseSizeModifyAction, IModifyAction>();
			builder.RegisterSingleInstance<ReverseDirectionModifyAction, IModifyAction>();
			builder.RegisterSingleInstance<HubConnectionStateProvider, ITroubleshootingServiceStateProvider>().AsSelf();
			builder.RegisterSingleInstance<ServerConnectionStateProvider, ITroubleshootingServiceStateProvider>().AsSelf();
			// Lifetime-scope registration gives one factory per scope for each closed
			// ISubscriptionFactory<> type.
			builder.RegisterInstancePerLifetimeScopeGeneric(typeof(SubscriptionFactory<>)).As(typeof(ISubscriptionFactory<>));
		}

		#endregion
	}
}
