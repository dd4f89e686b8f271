/*
 * A vertical-line drawing whose only own value, a nullable time, is read from and written to its
 * memento. It reports its type as VerticalLine.
 */
using System;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.VerticalLine
{
    public class VerticalLine : MainThreadDrawingBase<VerticalLineMemento>, IVerticalLine
    {
        public VerticalLine(VerticalLineMemento memento)
            : base(memento)
        {
        }

        public DateTime? DateTime
        {
            get
            {
                return Memento.DateTime;
            }

            set
            {
                // No equality check is made, so each assignment raises Updated even when the time
                // is unchanged.
                Memento.DateTime = value;
                RaiseUpdated();
            }
        }

        public override DrawingType DrawingType
        {
            get
            {
                return DrawingType.VerticalLine;
            }
        }
    }
}
