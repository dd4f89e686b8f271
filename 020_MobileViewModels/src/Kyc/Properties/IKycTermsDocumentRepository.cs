/*
 * Exposes the terms documents as repository items of KycTermsDocument through a single property.
 */
using Common.Domain.Repositories.Collections;
using Core.GuiSettings.Kyc;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycTermsDocumentRepository
    {
        IRepositoryItems<KycTermsDocument> KycTermsDocuments { get; }
    }
}
