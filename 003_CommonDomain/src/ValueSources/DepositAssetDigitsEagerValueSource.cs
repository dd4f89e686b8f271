/*
 * Keeps a cached copy of the deposit asset's digit count. It subscribes to the provider's
 * ready-state changes and reads the digits only while the provider is ready. Both subscriber
 * channels are notified only when the number actually changes. Dispose removes the ready listener.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Получает <see cref="IDepositAssetProvider.DepositAsset"/> "жадным" способом.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IDepositAssetDigitsEagerValueSource))]
	public sealed class DepositAssetDigitsEagerValueSource : IDepositAssetDigitsEagerValueSource
	{
		#region Consts
		
		/// <summary>
		/// Returned until the provider first reports ready.
		/// </summary>
		public const int DefaultAssetDigits = 2;
		
		#endregion
		
		#region Fields
		
		private readonly IDepositAssetProvider _depositAssetProvider;
		/// <summary>
		/// Kept in a field so Dispose can pass the same listener instance to RemoveListener.
		/// </summary>
		private readonly IIsReadyChangedListener _isReadyChangedEventListener;
		private int _value = DefaultAssetDigits;
		private readonly Event<IInvalidatedEventListener> _invalidatedEvent = new Event<IInvalidatedEventListener>();
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		///		Создать объект <see cref="DepositAssetDigitsEagerValueSource"/>.
		/// </summary>
		/// <param name="depositAssetProvider"> Провайдер доступа к текущему <see cref="IDepositAsset"/>. </param>
		public DepositAssetDigitsEagerValueSource(IDepositAssetProvider depositAssetProvider)
		{
			_depositAssetProvider = depositAssetProvider;
			_isReadyChangedEventListener = new IsReadyChangedEventListener(OnDepositAssetProviderIsReadyChanged);
			_depositAssetProvider.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener, true);
			// This first calculation covers a provider that is already ready when the source is
			// built.
			RecalculateValue();
		}
		
		#endregion

		#region Properties
		
		/// <inheritdoc />
		public int Value
		{
			get => _value;
			private set
			{
				// Repeated ready notifications that yield the same digits raise nothing.
				if (_value == value)
				{
					return;
				}

				_value = value;
				// The field is assigned before notifying, so handlers that read Value see the new
				// count.
				RaiseInvalidated();
			}
		}

		public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;

		#endregion
		
		#region Events
		
		/// <inheritdoc />
		public event Action Invalidated;
		
		#endregion
		
		#region Methods

		private void OnDepositAssetProviderIsReadyChanged(IReadyStatusProvider provider)
		{
			RecalculateValue();
		}

		private void RaiseInvalidated()
		{
			Invalidated.Raise();
			_invalidatedEvent.ForEachListener(listener => listener.OnInvalidated());
		}

		private void RecalculateValue()
		{
			// When not ready, the last known digits are kept rather than reset. The name source
			// resets to null in the same case.
			if (_depositAssetProvider.IsNotReady())
			{
				return;
			}

			// For example, a cached 2 and asset digits of 2 raise no event, while asset digits of
			// 5 store 5 and notify subscribers.
			Value = _depositAssetProvider.DepositAsset.Info.Digits;
		}
		
		/// <inheritdoc />
		public void Dispose()
		{
			// After this call, later ready changes no longer update Value.
			_depositAssetProvider.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);
		}
		
		#endregion
	}
}
