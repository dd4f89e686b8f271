/*
 * Mirrors the account's IsLimitedRisk flag in a cached field. The object registers itself as the
 * UpdatedEvent listener, and every update re-reads the flag. Both subscriber channels are notified
 * only when the flag flips. Dispose unregisters the object.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Listeners;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.ValueSources
{
	/// <summary>
	///		Источник получения <see cref="ITradingAccountInfo.IsLimitedRisk"/>, который "жадно" получает информацию.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IIsLimitedRiskAccountEagerValueSource))]
	public class IsLimitedRiskAccountEagerValueSource : IIsLimitedRiskAccountEagerValueSource, IUpdatedEventListener
	{
		#region Fields

		private readonly ITradingAccountInfo _tradingAccountInfo;
		/// <summary>
		/// Starts false, so if the account's flag is already false at construction, the constructor
		/// raises nothing.
		/// </summary>
		private bool _value;

		private readonly Event<IInvalidatedEventListener> _invalidatedEvent =
			new Event<IInvalidatedEventListener>();

		#endregion

		#region Constructors

		/// <summary>
		/// 	Создать объект <see cref="IsLimitedRiskAccountEagerValueSource"/>.
		/// </summary>
		/// <param name="tradingAccountInfo"> Текущая информация об аккаунте. </param>
		public IsLimitedRiskAccountEagerValueSource(ITradingAccountInfo tradingAccountInfo)
		{
			_tradingAccountInfo = tradingAccountInfo;
			// Registers the object itself, which is why Dispose removes this.
			_tradingAccountInfo.UpdatedEvent.AddListener(this, true);
			RecalculateValue();
		}

		#endregion

		#region Properties

		/// <inheritdoc />
		public bool Value
		{
			get => _value;
			private set
			{
				// Updates that leave the flag unchanged produce no invalidation.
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

		#region Events

		/// <inheritdoc />
		public event Action Invalidated;

		#endregion

		#region Methods

		/// <inheritdoc />
		public void OnUpdated()
		{
			// Each update re-reads the flag, whatever changed on the account.
			RecalculateValue();
		}

		private void RaiseInvalidated()
		{
			Invalidated.Raise();
			// Listener objects are notified after the Action delegates.
			_invalidatedEvent.ForEachListener(l => l.OnInvalidated());
		}

		private void RecalculateValue()
		{
			Value = _tradingAccountInfo.IsLimitedRisk;
		}

		/// <inheritdoc />
		public void Dispose()
		{
			_tradingAccountInfo.UpdatedEvent.RemoveListener(this);
		}

		#endregion
	}
}
