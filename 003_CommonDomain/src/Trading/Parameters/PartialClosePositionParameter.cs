using Common.Domain.Sizes;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Parameters
{
    /// <summary>
    /// Closing part (or all) of a position; a size at or above the position's size closes it fully.
    /// </summary>
    public class PartialClosePositionParameter
    {
        public PartialClosePositionParameter(IPosition position, Size sizeToClose, string method, VwapCalculationMode vwapCalculationMode)
        {
            Position = position;
            SizeToClose = sizeToClose;
            Method = method;
            VwapCalculationMode = vwapCalculationMode;
        }

        public IPosition Position { get; }
        public Size SizeToClose { get; }
        public string Method { get; }
        public VwapCalculationMode VwapCalculationMode { get; }

        public bool IsCBot { get; set; }
        public bool? CheckTolerance { get; set; }
        public long? CloseWithPositionId { get; set; }
    }
}
