/*
 * Maps the four profile entity types to fixed preference key strings. There is a separate table
 * for the document key, the client-message key, the broker-message key and the new-message flag
 * key. Each generic getter looks up typeof(T) in its table. Any type not listed throws
 * KeyNotFoundException rather than returning null.
 */
using System;
using System.Collections.Generic;
using Common.Domain.FundsManagement.Withdrawal;
using Common.Domain.ProfileManagement;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ProfileManagement.Preferences
{
	[Export(InstanceKind.Single, typeof (IProfileKeysProvider))]
	public class ProfileKeysProvider : IProfileKeysProvider
	{
		private readonly Dictionary<Type, string> _documentKeys = new Dictionary<Type, string>
		{
			{typeof (Questionnaire), "pd_questionnaire"},
			{typeof (RegistrationData), "pd_registration_data"},
			{typeof (Document), "pd_document"},
			{typeof (WithdrawalRequest), "pd_transaction"}
		};

		private readonly Dictionary<Type, string> _clientKeys = new Dictionary<Type, string>
		{
			{typeof (Questionnaire), "pcm_questionnaire"},
			{typeof (RegistrationData), "pcm_registration_data"},
			{typeof (Document), "pcm_document"},
			{typeof (WithdrawalRequest), "pcm_transaction"}
		};

		private readonly Dictionary<Type, string> _brokerKeys = new Dictionary<Type, string>
		{
			{typeof (Questionnaire), "pbm_questionnaire"},
			{typeof (RegistrationData), "pbm_registration_data"},
			{typeof (Document), "pbm_document"},
			{typeof (WithdrawalRequest), "pbm_transaction"}
		};

		/// <summary>
		/// Questionnaire, RegistrationData and Document all share one flag key here, so setting it
		/// for one of them also sets it for the others. WithdrawalRequest has its own key.
		/// </summary>
		private readonly Dictionary<Type, string> _newMessagesKeys = new Dictionary<Type, string>
		{
			{typeof (Questionnaire), "pm_broker_action_required"},
			{typeof (RegistrationData), "pm_broker_action_required"},
			{typeof (Document), "pm_broker_action_required"},
			{typeof (WithdrawalRequest), "pm_client_new_transactions"}
		};

		/// <summary>
		/// For example, GetDocumentKey&lt;Document&gt;() returns "pd_document".
		/// </summary>
		public string GetDocumentKey<T>()
		{
			return _documentKeys[typeof (T)];
		}

		public string GetClientMessagesKey<T>()
		{
			return _clientKeys[typeof (T)];
		}

		public string GetBrokerMessagesKey<T>()
		{
			return _brokerKeys[typeof (T)];
		}

		public string GetNewClientMessagesFlagKey<T>()
		{
			return _newMessagesKeys[typeof (T)];
		}
	}
}
