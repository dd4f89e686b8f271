/*
 * Profile document kinds marked for data contract serialization, so each member is written as its
 * EnumMember text.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement
{
    [DataContract(Name = "DocumentType")]
    public enum DocumentType
    {
        [EnumMember(Value = "Id")]
        Id,

        [EnumMember(Value = "Address")]
        Address,

        [EnumMember(Value = "Other")]
        Other,

        /// <summary>
        /// This serialized text has spaces, so it differs from the member name.
        /// </summary>
        [EnumMember(Value = "Credit or Debit Card")]
        CreditOrDebitCard
    }
}
