/*
 * Income sources with explicit values 1 to 8, not in name order; zero matches no member, and
 * stored numbers follow these assignments.
 */
using System.ComponentModel;
using Common.Domain.ProfileManagement.EnumWrappers;

namespace Common.Domain.ProfileManagement.Enums
{
    public enum SourceOfIncome
    {
        PartnerParentFamily = 1,
        BenefitsBorrowing = 2,
        PrivatePension = 3,
        StatePension = 4,
        Other = 5,
        SavingsInvestments = 6,
        Employment = 7,
        Inheritance = 8
    }
}
