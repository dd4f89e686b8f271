/*
 * Reads and writes the auto-login flag and the auth token straight through to a CIdLoginMemento
 * that is resolved lazily. The memento is created on the first access to either property, and this
 * class keeps no state of its own.
 */
using System;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Connection.Authentication
{
	[Export(InstanceKind.Single, typeof(ICIdLoginService))]
	public class MobileCIdLoginService : ICIdLoginService
	{
		private readonly Lazy<CIdLoginMemento> _cIdLoginMementoLazy;

		public MobileCIdLoginService(Lazy<CIdLoginMemento> cIdLoginMementoLazy)
		{
			_cIdLoginMementoLazy = cIdLoginMementoLazy;
		}

		private CIdLoginMemento CIdLoginMemento => _cIdLoginMementoLazy.Value;

		public bool IsAutoLoginNeeded
		{
			get => CIdLoginMemento.IsAutoLoginNeeded;
			set => CIdLoginMemento.IsAutoLoginNeeded = value;
		}

		public string AuthToken
		{
			get => CIdLoginMemento.AuthToken;
			set => CIdLoginMemento.AuthToken = value;
		}
	}
}
