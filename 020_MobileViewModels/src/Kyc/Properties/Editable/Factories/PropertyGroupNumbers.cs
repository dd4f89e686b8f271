/*
 * Named integer constants that identify the personal-info and address property groups.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    public static class PropertyGroupNumbers
    {
        public const int PersonalInfoGroupNumber = 1;
        public const int AddressGroupNumber = 2;
    }
}
