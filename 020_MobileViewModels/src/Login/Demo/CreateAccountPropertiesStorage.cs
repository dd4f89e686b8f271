/*
 * Exposes the fields of a create-account memento as read/write properties, passing every get and
 * set straight through to the memento object given at construction.
 */
using Common.Domain.Account;

namespace Mobile.ViewModels.Login.Demo
{
	public class CreateAccountPropertiesStorage : ICreateAccountPropertiesStorage
	{
		/// <summary>
		/// No values are kept here. Any other holder of this memento sees every write made through
		/// these properties.
		/// </summary>
		readonly CreateTradingAccountMementoBase _memento;

		public CreateAccountPropertiesStorage(CreateTradingAccountMementoBase memento)
		{
			_memento = memento;
		}

		public string Currency
		{
			get => _memento.Currency;
			set => _memento.Currency = value;
		}

		public int Leverage
		{
			get => _memento.Leverage;
			set => _memento.Leverage = value;
		}

		public bool IsSwapFree
		{
			get => _memento.IsSwapFree;
			set => _memento.IsSwapFree = value;
		}

		public AccountArrangementType AccountArrangementType
		{
			get => _memento.AccountArrangementType;
			set => _memento.AccountArrangementType = value;
		}

		public bool AreAdvancedSettingsExpanded
		{
			get => _memento.AreAdvancedSettingsExpanded;
			set => _memento.AreAdvancedSettingsExpanded = value;
		}
	}
}
