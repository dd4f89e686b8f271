/*
 * Registers one shared credentials provider whose TemporaryUser is always null and whose Changed
 * event this class never raises.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Account.PhoneTrading;
using Core.Container.Attributes;
using Mobile.Domain;

namespace Mobile.Infrastructure
{
	[Export(InstanceKind.Single, typeof (IPhoneTradingCredentialsProvider))]
	public class PhoneTradingCredentialsProvider : IPhoneTradingCredentialsProvider
	{
		public TraderCredentials TemporaryUser { get; } = null;

		public event Action Changed;
	}
}
