namespace Common.ViewModels.Charts.Targets
{
    /// <summary>
    /// Tells which side of the target a level belongs to.
    /// </summary>
    public enum LevelType
    {
        /// <summary>
        /// Stop loss, implicit down bar chart level
        /// </summary>
        StopLoss,
        /// <summary>
        /// Take profit, implicit up bar chart level
        /// </summary>
        TakeProfit
    }
}
