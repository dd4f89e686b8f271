namespace Common.Domain.Trading.Positions
{
    /// <summary>
    /// A position changed; ClosingDealDetails is set only when part of it was closed.
    /// </summary>
    public class PositionUpdatedArgs
    {
        public PositionUpdatedArgs(IPosition position, IClosingDealDetails closingDealDetails, PositionUpdatedFieldsEnum updatedFields)
        {
            Position = position;
            ClosingDealDetails = closingDealDetails;
            UpdatedFields = updatedFields;
        }

        public IPosition Position { get; }
        public IClosingDealDetails ClosingDealDetails { get; }
        public PositionUpdatedFieldsEnum UpdatedFields { get; }
    }
}
