using Common.Domain.CId.ProfileManagement;
using Common.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// Keeps the documents of one type.
    /// </summary>
    public interface IKycProfileDocumentByTypeFilter : IRepositoryItemsFilter<IKycProfileDocumentInfo>
    {
    }
}
