/*
 * Keeps a cached copy of the deposit asset's display name. It follows the provider's ready-state
 * changes: the name is taken while the provider is ready and set to null otherwise. Both
 * subscriber channels are notified only when the string actually changes. Dispose removes the
 * ready listener.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Получает имя актива депозита текущего пользователя "жадным" способом.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IDepositAssetNameEagerValueSource))]
	public sealed class DepositAssetNameEagerValueSource : IDepositAssetNameEagerValueSource
	{
		#region Properties
		
		/// <inheritdoc />
		public string Value
		{
			get => _value;
			private set
			{
				// String equality compares content, so a new asset with the same display name
				// raises nothing. Null to null is also silent.
				if (_value == value)
				{
					return;
				}

				_value = value;
				RaiseInvalidated();
			}
		}

		/// <inheritdoc />
		public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;
		
		#endregion
		
		#region Fields
		
		private readonly IDepositAssetProvider _depositAssetProvider;
		private readonly IIsReadyChangedListener _isReadyChangedEventListener;
		/// <summary>
		/// Starts as null, so building the source while the provider is not ready raises no
		/// invalidation.
		/// </summary>
		private string _value;
		private readonly Event<IInvalidatedEventListener> _invalidatedEvent = new Event<IInvalidatedEventListener>();
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		///		Создать объект <see cref="DepositAssetNameEagerValueSource"/>.
		/// </summary>
		/// <param name="depositAssetProvider"> Провайдер доступа к текущему <see cref="IDepositAsset"/>. </param>
		public DepositAssetNameEagerValueSource(IDepositAssetProvider depositAssetProvider)
		{
			_depositAssetProvider = depositAssetProvider;
			// Kept in a field so Dispose can pass the same instance to RemoveListener.
			_isReadyChangedEventListener = new IsReadyChangedEventListener(OnDepositAssetProviderIsReadyChanged);
			_depositAssetProvider.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener, true);
			RecalculateValue();
		}
		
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
			// Action delegates are raised before the listener objects.
			_invalidatedEvent.ForEachListener(listener => listener.OnInvalidated());
		}

		private void RecalculateValue()
		{
			if (_depositAssetProvider.IsReady)
			{
				Value = _depositAssetProvider.DepositAsset.DisplayName;
			}
			else
			{
				// Unlike the digits source, a loss of readiness clears the value, and subscribers
				// are notified if a name was set before.
				Value = null;
			}
		}
		
		/// <inheritdoc />
		public void Dispose()
		{
			_depositAssetProvider.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);
		}
		
		#endregion
	}
}
