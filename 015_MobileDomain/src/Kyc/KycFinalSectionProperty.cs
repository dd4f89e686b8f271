/*
 * Lists the final section items: an agreement and three document kinds.
 */
namespace Mobile.Domain.Kyc
{
    public enum KycFinalSectionProperty
    {
        UserAgreement,
        IdDocument,
        AddressDocument,
        AdditionalDocument
    }
}
