namespace Common.Domain.AgreementConfirmation
{
    // Before updating, verify AgreementType processing at VersionedAgreementConfirmation
    public enum AgreementType
    {
        /// <summary>
        /// Adding a member here also needs matching handling in VersionedAgreementConfirmation, as
        /// the note above says.
        /// </summary>
        CTraderEula
    }
}
