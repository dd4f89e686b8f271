using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Parameters
{
    /// <summary>
    /// What closing a whole position is built from; the optional parts are set after construction.
    /// </summary>
    public class ClosePositionParameter
    {
        public ClosePositionParameter(IPosition position, string method, VwapCalculationMode vwapCalculationMode)
        {
            Position = position;
            Method = method;
            VwapCalculationMode = vwapCalculationMode;
        }

        public IPosition Position { get; }
        public string Method { get; }
        public VwapCalculationMode VwapCalculationMode { get; }

        public bool IsCBot { get; set; }
        public decimal? DesiredVwap { get; set; }
        public bool? CheckTolerance { get; set; }
        /// <summary>
        /// Set when the close goes through another position's id (aggregated positions).
        /// </summary>
        public long? CloseWithPositionId { get; set; }
    }
}
