/*
 * Result of loading a legal entity by id. The constructor is private, so instances are built only
 * through CreateSuccess or CreateFailure.
 */
using Common.Domain.Promises;

namespace Common.Domain.Account.LegalEntities
{
public class LoadLegalEntityByIdResult : PromiseResult
{
    private LoadLegalEntityByIdResult(bool succeed, ILegalEntity legalEntity) : base(succeed)
    {
        LegalEntity = legalEntity;
    }

    public ILegalEntity LegalEntity { get; }

    public static LoadLegalEntityByIdResult CreateSuccess(ILegalEntity legalEntity)
    {
        return new LoadLegalEntityByIdResult(true, legalEntity);
    }

    public static LoadLegalEntityByIdResult CreateFailure()
    {
        // A failure always carries a null LegalEntity, so read it only after checking success.
        return new LoadLegalEntityByIdResult(false, null);
    }
}
}
