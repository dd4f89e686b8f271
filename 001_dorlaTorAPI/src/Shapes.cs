using System;
using dorlaTor.API.Internals;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    /// <summary>
    ///     Shape object that allows you to draw a line on chart
    /// </summary>
    public class Line : Shape
    {
        /// <summary>
        /// Coordinates start at 0 and change only through the setters below, which reject NaN and
        /// infinity.
        /// </summary>
        private double _x1;
        private double _x2;
        private double _y1;
        private double _y2;

        /// <summary>
        ///     Creates a line object
        /// </summary>
        public Line()
        {
        }

        /// <summary>
        ///     Gets or sets the X axis start coordinate
        /// </summary>
        public double X1
        {
            get { return _x1; }
            set
            {
                // Assigning the current value returns before validation and raises no
                // modification. NaN never compares equal, so a NaN value always reaches the check
                // below.
                if (_x1 == value)
                    return;

                // Validation comes before the assignment, so a rejected value leaves the line
                // unchanged.
                value.RaiseErrorIfNaNOrInfinity(nameof(X1));

                _x1 = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the Y axis start coordinate
        /// </summary>
        public double Y1
        {
            get { return _y1; }
            set
            {
                // Same rules as X1: an unchanged value returns early, and an invalid one is
                // rejected before the field changes.
                if (_y1 == value)
                    return;

                value.RaiseErrorIfNaNOrInfinity(nameof(Y1));

                _y1 = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the X axis end coordinate
        /// </summary>
        public double X2
        {
            get { return _x2; }
            set
            {
                if (_x2 == value)
                    return;

                value.RaiseErrorIfNaNOrInfinity(nameof(X2));

                _x2 = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the Y axis end coordinate
        /// </summary>
        public double Y2
        {
            get { return _y2; }
            set
            {
                if (_y2 == value)
                    return;

                value.RaiseErrorIfNaNOrInfinity(nameof(Y2));

                _y2 = value;

                RaiseModified();
            }
        }

        /// <summary>
        /// Each shape overrides this so that the call binds to the Visit overload for its own type.
        /// The overload is chosen from the static type of this.
        /// </summary>
        internal override void Accept(Internals.ChartControls.IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    ///     2D point object that can be used to add points to polygon or polyline, eg. new Point(12.5, 10)
    /// </summary>
    public class Point
    {
        /// <summary>
        ///     Creates a Point object
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        public Point(double x, double y)
        {
            // The check runs before assigning because X and Y are get-only. A Point can never hold
            // NaN or infinity, so the plain == comparisons below act as value equality.
            x.RaiseErrorIfNaNOrInfinity(nameof(X));
            y.RaiseErrorIfNaNOrInfinity(nameof(Y));

            X = x;
            Y = y;
        }

        /// <summary>
        ///     Gets the X axis coordinate
        /// </summary>
        public double X { get; }

        /// <summary>
        ///     Gets the Y axis coordinate
        /// </summary>
        public double Y { get; }

        public override bool Equals(object obj)
        {
            var p = obj as Point;

            // Coordinates compare exactly. Any object that is not a Point, including null, gives
            // false.
            return p != null && p.X == X && p.Y == Y;
        }

        public override int GetHashCode()
        {
            // Equal points have equal coordinates and therefore equal hashes, which keeps Equals
            // and GetHashCode consistent for use as dictionary keys.
            return X.GetHashCode() ^ Y.GetHashCode();
        }

        public static bool operator ==(Point left, Point right)
        {
            // The casts to object force reference comparison. Using == on Point here would call
            // this operator again and recurse without end.
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            return left.X == right.X && left.Y == right.Y;
        }

        public static bool operator !=(Point left, Point right)
        {
            return !(left == right);
        }
    }

    /// <summary>
    ///     Shape object that allows you to draw a polygon on chart
    /// </summary>
    public class Polygon : Shape
    {
        private Point[] _points;
        private FillRule _fillRule;

        /// <summary>
        ///     Creates a polygon
        /// </summary>
        public Polygon()
        {
            // Starts as an empty array rather than null, so Points can be read and enumerated
            // before anything is assigned.
            _points = new Point[0];
            _fillRule = FillRule.EvenOdd;
        }

        /// <summary>
        ///     Gets or sets the points of the polygon, at least 3 points are required to draw it
        /// </summary>
        /// <example>Points = new[] { new Point(10.0, 16.0), new Point(11.0, 16.0), new Point(12.0, 17.0) };</example>
        public Point[] Points
        {
            get { return _points; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Value cannot be null");
                }

                // Arrays compare by reference, so only assigning a different array raises a
                // modification. Changing elements of the array returned by the getter raises none;
                // assign a new array for the change to be reported.
                if (_points == value)
                    return;

                _points = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the FillRule used for determining the points contained within the Polgon’s geometry object shape
        /// </summary>
        public FillRule FillRule
        {
            get { return _fillRule; }
            set
            {
                if (_fillRule == value)
                    return;

                _fillRule = value;

                RaiseModified();
            }
        }

        internal override void Accept(Internals.ChartControls.IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    ///     Shape object that allows you to draw a polylineon chart
    /// </summary>
    public class Polyline : Shape
    {
        private Point[] _points;
        private FillRule _fillRule;

        /// <summary>
        ///     Creates a polyline
        /// </summary>
        public Polyline()
        {
            // Same defaults as Polygon: an empty point array and the EvenOdd fill rule.
            _points = new Point[0];
            _fillRule = FillRule.EvenOdd;
        }

        /// <summary>
        ///     Get or sets the points of the polyline
        /// </summary>
        /// <example>Points = new[] { new Point(10.0, 16.0), new Point(11.0, 16.0), new Point(12.0, 17.0) };</example>
        public Point[] Points
        {
            get { return _points; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Value cannot be null");
                }

                // Reference comparison, as in Polygon: edits made in place to the current array
                // are not reported.
                if (_points == value)
                    return;

                _points = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the FillRule used for determining the points contained within the Polyline’s geometry object shape
        /// </summary>
        public FillRule FillRule
        {
            get { return _fillRule; }
            set
            {
                if (_fillRule == value)
                    return;

                _fillRule = value;

                RaiseModified();
            }
        }

        internal override void Accept(Internals.ChartControls.IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    ///     Shape object that allows you to draw a rectangle on chart
    /// </summary>
    public class Rectangle : Shape
    {
        private double _radiusX;
        private double _radiusY;

        /// <summary>
        ///     Creates a rectangle
        /// </summary>
        public Rectangle()
        {
            // Overrides the None stretch set by the Shape constructor, which runs first. The
            // assignment goes through the Stretch setter.
            Stretch = Stretch.Fill;
        }

        /// <summary>
        ///     Gets or sets X axis rounding for corners
        /// </summary>
        public double RadiusX
        {
            get { return _radiusX; }
            set
            {
                // An unchanged value returns early, and NaN or infinity is rejected before the
                // field changes.
                if (_radiusX == value)
                    return;

                value.RaiseErrorIfNaNOrInfinity(nameof(RadiusX));

                _radiusX = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets Y axis rounding for corners
        /// </summary>
        public double RadiusY
        {
            get { return _radiusY; }
            set
            {
                if (_radiusY == value)
                    return;

                value.RaiseErrorIfNaNOrInfinity(nameof(RadiusY));

                _radiusY = value;

                RaiseModified();
            }
        }

        internal override void Accept(Internals.ChartControls.IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    ///     Parent class for drawing shapes
    /// </summary>
    public abstract class Shape : ControlBase
    {
        private Color _strokeColor;
        private Color _fillColor;
        private double _strokeThickness;
        private Stretch _stretch;
        private PenLineCap _strokeEndLineCap;
        private PenLineCap _strokeStartLineCap;
        private PenLineJoin _strokeLineJoin;
        private double _strokeMiterLimit;
        private double[] _strokeDashArray;
        private double _strokeDashOffset;
        private PenLineCap _strokeDashCap;

        /// <summary>
        /// Defaults are a stroke of 1, flat caps, miter joins with a limit of 10, no stretch, and a
        /// solid stroke given by an empty dash array. Colors keep their default value until set.
        /// </summary>
        protected Shape()
        {
            _strokeThickness = 1;
            _stretch = Stretch.None;
            _strokeEndLineCap = PenLineCap.Flat;
            _strokeStartLineCap = PenLineCap.Flat;
            _strokeLineJoin = PenLineJoin.Miter;
            _strokeMiterLimit = 10;
            // Empty rather than null, matching the setter, so readers never get null from
            // StrokeDashArray.
            _strokeDashArray = new double[0];
            _strokeDashCap = PenLineCap.Flat;
        }

        /// <summary>
        ///     Gets or sets the color of the stroke
        /// </summary>
        public Color StrokeColor
        {
            get { return _strokeColor; }
            set
            {
                // Every setter in this class returns early on an unchanged value, so RaiseModified
                // fires only on actual changes.
                if (_strokeColor == value)
                    return;

                _strokeColor = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the color of the shape's fill.
        /// </summary>
        public Color FillColor
        {
            get { return _fillColor; }
            set
            {
                if (_fillColor == value)
                    return;

                _fillColor = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the width of the shape's outline.
        /// </summary>
        public double StrokeThickness
        {
            get { return _strokeThickness; }
            set
            {
                if (_strokeThickness == value)
                    return;

                _strokeThickness = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets how the shape content is stretched
        /// </summary>
        public Stretch Stretch
        {
            get { return _stretch; }
            set
            {
                if (_stretch == value)
                    return;

                _stretch = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the stroke end line cap  style.
        /// </summary>
        public PenLineCap StrokeEndLineCap
        {
            get { return _strokeEndLineCap; }
            set
            {
                if (_strokeEndLineCap == value)
                    return;

                _strokeEndLineCap = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the stroke start line cap  style.
        /// </summary>
        public PenLineCap StrokeStartLineCap
        {
            get { return _strokeStartLineCap; }
            set
            {
                if (_strokeStartLineCap == value)
                    return;

                _strokeStartLineCap = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the stroke line join  style.
        /// </summary>
        public PenLineJoin StrokeLineJoin
        {
            get { return _strokeLineJoin; }
            set
            {
                if (_strokeLineJoin == value)
                    return;

                _strokeLineJoin = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the stroke miter limit in case of the stroke line  join is set to line miter
        /// </summary>
        public double StrokeMiterLimit
        {
            get { return _strokeMiterLimit; }
            set
            {
                if (_strokeMiterLimit == value)
                    return;

                _strokeMiterLimit = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets stroke dash-pattern.
        /// </summary>
        public double[] StrokeDashArray
        {
            get { return _strokeDashArray; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Value cannot be null");
                }

                // Reference comparison: editing the existing array in place is not reported, so
                // assign a new array instead.
                if (_strokeDashArray == value)
                    return;

                _strokeDashArray = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the dash offset of the stroke, in device independent units
        /// </summary>
        public double StrokeDashOffset
        {
            get { return _strokeDashOffset; }
            set
            {
                if (_strokeDashOffset == value)
                    return;

                _strokeDashOffset = value;

                RaiseModified();
            }
        }

        /// <summary>
        ///     Gets or sets the cap of the stroke dash
        /// </summary>
        public PenLineCap StrokeDashCap
        {
            get { return _strokeDashCap; }
            set
            {
                if (_strokeDashCap == value)
                    return;

                _strokeDashCap = value;

                RaiseModified();
            }
        }
    }
}
