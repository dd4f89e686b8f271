/*
 * Answers country detection requests for live and demo account creation and completes each promise
 * once the user's country is known. Requests made before they can be answered are parked in one
 * dictionary per account type, keyed by cancellation token. The user country provider's Ready
 * event records the country and flushes both dictionaries, and the Ready events of the two
 * settings sections flush them again. A detected country completes every parked promise as found,
 * and a null country completes them all as not found.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.CId.Geo;
using Common.Domain.GuiSettings;
using Common.Domain.Promises;
using Common.Domain.Repositories.Countries;
using static Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Server.Services.CountryDetecting
{
	[Export(InstanceKind.Single, typeof(ICountryDetectingService))]
	public class CountryDetectingService : ICountryDetectingService, IDisposable
	{
		private readonly IGuiSettings<CreateDemoAccountSettingsSection> _createDemoAccountSettings;
		private readonly IGuiSettings<CreateLiveAccountSettingsSection> _createLiveAccountSettings;
		private readonly IUserCountryProvider _userCountryProvider;
		private ICountry _detectedCountry;
		private bool _isCountryNameDetectionCompleted;
		/// <summary>
		/// A second request with the same cancellation token gets back the parked promise instead
		/// of a new one. Entries leave these dictionaries only when a flush clears them.
		/// </summary>
		private readonly Dictionary<CancellationToken, Promise<DetectCountryResult>> _promisesForDemoAccount = new Dictionary<CancellationToken, Promise<DetectCountryResult>>();
		private readonly Dictionary<CancellationToken, Promise<DetectCountryResult>> _promisesForLiveAccount = new Dictionary<CancellationToken, Promise<DetectCountryResult>>();

		public CountryDetectingService(IUserCountryProvider userCountryProvider, IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
			IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings)
		{
			_userCountryProvider = userCountryProvider;
			_createLiveAccountSettings = createLiveAccountSettings;
			_createDemoAccountSettings = createDemoAccountSettings;
			_createDemoAccountSettings.Ready += TryCompletePromises;
			_createLiveAccountSettings.Ready += TryCompletePromises;
			_userCountryProvider.Ready += TrySetCountryNameAndTryCompletePromises;
			TrySetCountryNameAndTryCompletePromises();
		}

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, this waits while detection is unfinished, or
		/// while no country was found and the live settings are not ready yet.
		/// </summary>
		private bool NeedWaitLive => !_isCountryNameDetectionCompleted || _detectedCountry == null && !_createLiveAccountSettings.IsReady;

		private bool NeedWaitDemo => !_isCountryNameDetectionCompleted || _detectedCountry == null && !_createDemoAccountSettings.IsReady;

		public IPromise<DetectCountryResult> DetectCountryForLiveAccountAsync(CancellationToken cancellationToken)
		{
			// Only parked promises are found here. A request whose earlier promise has already
			// completed gets a fresh promise, even with the same token.
			if (_promisesForLiveAccount.TryGetValue(cancellationToken, out var promise))
				return promise;

			promise = new Promise<DetectCountryResult>(cancellationToken);

			// For example, if detection is done, the country is null and the live settings are
			// ready, nothing waits and the promise completes at once with a not-found result.
			if (NeedWaitLive)
				_promisesForLiveAccount.Add(cancellationToken, promise);
			else
				promise.RaiseCompleted(new DetectCountryResult(_detectedCountry != null, _detectedCountry));
			return promise;
		}

		public IPromise<DetectCountryResult> DetectCountryForDemoAccountAsync(CancellationToken cancellationToken)
		{
			if (_promisesForDemoAccount.TryGetValue(cancellationToken, out var promise))
				return promise;

			promise = new Promise<DetectCountryResult>(cancellationToken);

			if (NeedWaitDemo)
				_promisesForDemoAccount.Add(cancellationToken, promise);
			else
				promise.RaiseCompleted(new DetectCountryResult(_detectedCountry != null, _detectedCountry));
			return promise;
		}

		private void TrySetCountryNameAndTryCompletePromises()
		{
			if (_userCountryProvider.IsNotReady())
				return;
			// The flag is set before flushing because TryCompletePromises does nothing until
			// detection is complete.
			_isCountryNameDetectionCompleted = true;
			_detectedCountry = _userCountryProvider.Country;
			TryCompletePromises();
		}

		private void TryCompletePromises()
		{
			if (!_isCountryNameDetectionCompleted)
				return;

			// Settings readiness is not checked here. Once detection is complete, any flush
			// empties both dictionaries, whichever event triggered it.
			if (_detectedCountry != null)
			{
				foreach (var promise in _promisesForDemoAccount.Values)
				{
					promise.RaiseCompleted(new DetectCountryResult(true, _detectedCountry));
				}
				_promisesForDemoAccount.Clear();

				foreach (var promise in _promisesForLiveAccount.Values)
				{
					promise.RaiseCompleted(new DetectCountryResult(true, _detectedCountry));
				}
				_promisesForLiveAccount.Clear();
			}
			else
			{
				foreach (var promise in _promisesForDemoAccount.Values)
				{
					promise.RaiseCompleted(new DetectCountryResult(false, null));
				}
				_promisesForDemoAccount.Clear();

				foreach (var promise in _promisesForLiveAccount.Values)
				{
					promise.RaiseCompleted(new DetectCountryResult(false, null));
				}
				_promisesForLiveAccount.Clear();
			}
		}

		public void Dispose()
		{
			_createDemoAccountSettings.Ready -= TryCompletePromises;
			_createLiveAccountSettings.Ready -= TryCompletePromises;
			_userCountryProvider.Ready -= TrySetCountryNameAndTryCompletePromises;
		}
	}
}
