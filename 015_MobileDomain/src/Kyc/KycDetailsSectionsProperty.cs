/*
 * Lists the personal detail fields of the details section; FirstName is 0.
 */
namespace Mobile.Domain.Kyc
{
    public enum KycDetailsSectionsProperty
    {
        FirstName,
        LastName,
        DateOfBirth,
        Country,
        Phone,
        StreetAddress,
        City,
        Zip
    }
}
