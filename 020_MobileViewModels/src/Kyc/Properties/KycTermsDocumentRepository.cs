/*
 * Keeps an in-memory collection of KYC terms documents in step with the settings provider: it
 * loads once at construction and again each time the provider raises Ready.
 */
using Common.Domain.Application.Ready;
using Common.Domain.ProfileManagement;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.GuiSettings.Kyc;

namespace Mobile.ViewModels.Kyc.Properties
{
	/// <summary>
	/// Single instance that mirrors the terms documents from settings; the list stays empty until the
	/// settings provider is ready.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IKycTermsDocumentRepository))]
	public class KycTermsDocumentRepository : IKycTermsDocumentRepository
	{
		private readonly IKycSettingsProvider _settingsProvider;
		private readonly RepositoryItemsCollection<KycTermsDocument> _profileManagementKycTermsDocuments = new RepositoryItemsCollection<KycTermsDocument>(ThreadKind.NotImportant);

		public KycTermsDocumentRepository(IKycSettingsProvider settingsProvider)
		{
			_settingsProvider = settingsProvider;
			_settingsProvider.Ready += SettingsProviderOnReady;
			UpdateProperties();
		}

		public IRepositoryItems<KycTermsDocument> KycTermsDocuments => _profileManagementKycTermsDocuments;

		private void SettingsProviderOnReady() => UpdateProperties();

		/// <summary>
		/// Clear followed by AddRange replaces the whole list, so a repeated Ready leaves no
		/// duplicates; while the provider is not ready, the previous contents are left untouched.
		/// </summary>
		private void UpdateProperties()
		{
			if (!_settingsProvider.IsReady)
				return;

			var kycTermsSettingsSection = _settingsProvider.Settings.KycTermsSettingsSection;
			_profileManagementKycTermsDocuments.Clear();
			_profileManagementKycTermsDocuments.AddRange(kycTermsSettingsSection.Documents);
		}

		/// <summary>
		/// Unsubscribes from Ready; the collection keeps its last contents.
		/// </summary>
		public void Dispose() => _settingsProvider.Ready -= SettingsProviderOnReady;
	}
}
