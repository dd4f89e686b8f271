/*
 * Plain settable data holder for the parameters of a deposit URL request: account, user, contact,
 * locale, broker and amount details. The constructor sets Theme to "light"; all other properties
 * keep their type defaults until set.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public class DepositInitialUrlRequest
    {
        public DepositInitialUrlRequest()
        {
            Theme = "light";
        }

        public string Device { get; set; }
        public string CountryAlpha2Code { get; set; }
        public string CurrencyCode { get; set; }
        public long? Account { get; set; }
        public long? UserId { get; set; }
        public long? GroupId { get; set; }
        public string Email { get; set; }
        public string Language { get; set; }
        public string Theme { get; set; }
        public string BrokerName { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// Nullable, so an unknown KYC status can be left unset.
        /// </summary>
        public Status? KYCStatus { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Not nullable, so it is 0 when never assigned, unlike the nullable Account, UserId and
        /// GroupId.
        /// </summary>
        public long JurisdictionId { get; set; }
    }
}
