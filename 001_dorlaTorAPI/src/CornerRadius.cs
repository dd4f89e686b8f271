/*
 * Value type for four corner radii, built from four numbers, one number or a space-separated
 * string. Negative constructor inputs are clamped to zero. Equality compares all four corners and
 * counts two NaN corners as equal.
 */
using System;
using System.Linq;

namespace dorlaTor.API;

public struct CornerRadius
{
    /// <summary>
    /// Arguments run clockwise from top-left, and each goes through the zero clamp: new
    /// CornerRadius(-2, 4, 4, 4) stores 0 for TopLeft.
    /// </summary>
    public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft)
    {
        TopLeft = ChangeToZeroIfNegative(topLeft);
        TopRight = ChangeToZeroIfNegative(topRight);
        BottomRight = ChangeToZeroIfNegative(bottomRight);
        BottomLeft = ChangeToZeroIfNegative(bottomLeft);
    }

    public CornerRadius(double uniformRadius)
        : this(uniformRadius, uniformRadius, uniformRadius, uniformRadius)
    {
    }


    public double TopLeft { get; set; }
    public double TopRight { get; set; }
    public double BottomRight { get; set; }
    public double BottomLeft { get; set; }


    public override int GetHashCode()
    {
        // XOR ignores which corner holds which value, so (1, 2, 1, 2) and (2, 1, 2, 1) hash alike.
        return TopLeft.GetHashCode() ^ TopRight.GetHashCode() ^ BottomRight.GetHashCode() ^ BottomLeft.GetHashCode();
    }
    public override bool Equals(object obj)
    {
        return obj is CornerRadius cornerRadius && this == cornerRadius;
    }

    public static implicit operator CornerRadius(double uniform)
    {
        return new CornerRadius(uniform);
    }
    /// <summary>
    /// Splits on spaces and drops empty entries. "3" sets all four corners to 3. "5 10" gives
    /// TopLeft and BottomRight 5, and TopRight and BottomLeft 10. "1 2 3" gives 1, 2, 3, with
    /// BottomLeft copying TopRight as 2. Four tokens map clockwise from top-left.
    /// </summary>
    public static implicit operator CornerRadius(string cornerRadius)
    {
        var topLeft = 0.0;
        var topRight = 0.0;
        var bottomRight = 0.0;
        var bottomLeft = 0.0;
        var optionsStrArr = cornerRadius.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        // One rejected token, whether unparseable or negative, turns the whole string into
        // all-zero corners rather than parsing only the valid tokens; an empty or all-space string
        // does the same.
        if (optionsStrArr.Length == 0 || optionsStrArr.Any(optionStr => !double.TryParse(optionStr, out var value) || value < 0))
        {
            return new CornerRadius(topLeft, topRight, bottomRight, bottomLeft);
        }

        // Five or more tokens match no case and keep the zero defaults.
        switch (optionsStrArr.Length)
        {
            case 1:
                topLeft = double.Parse(optionsStrArr[0]);
                topRight = double.Parse(optionsStrArr[0]);
                bottomRight = double.Parse(optionsStrArr[0]);
                bottomLeft = double.Parse(optionsStrArr[0]);
                break;
            case 2:
                topLeft = double.Parse(optionsStrArr[0]);
                topRight = double.Parse(optionsStrArr[1]);
                bottomRight = double.Parse(optionsStrArr[0]);
                bottomLeft = double.Parse(optionsStrArr[1]);
                break;
            case 3:
                topLeft = double.Parse(optionsStrArr[0]);
                topRight = double.Parse(optionsStrArr[1]);
                bottomRight = double.Parse(optionsStrArr[2]);
                bottomLeft = double.Parse(optionsStrArr[1]);
                break;
            case 4:
                topLeft = double.Parse(optionsStrArr[0]);
                topRight = double.Parse(optionsStrArr[1]);
                bottomRight = double.Parse(optionsStrArr[2]);
                bottomLeft = double.Parse(optionsStrArr[3]);
                break;
        }

        return new CornerRadius(topLeft, topRight, bottomRight, bottomLeft);
    }


    public static bool operator ==(CornerRadius cr1, CornerRadius cr2)
    {
        // Each corner goes through IsEqual, so radii whose matching corners are both NaN still
        // compare equal.
        return IsEqual(cr1.TopLeft, cr2.TopLeft)
               && IsEqual(cr1.TopRight, cr2.TopRight)
               && IsEqual(cr1.BottomRight, cr2.BottomRight)
               && IsEqual(cr1.BottomLeft, cr2.BottomLeft);
    }
    public static bool operator !=(CornerRadius cr1, CornerRadius cr2)
    {
        return !(cr1 == cr2);
    }


    /// <summary>
    /// Math.Max keeps NaN as NaN, so only negative numbers change; for example, -3 becomes 0.
    /// </summary>
    private static double ChangeToZeroIfNegative(double value)
    {
        return Math.Max(0, value);
    }

    /// <summary>
    /// Plain == reports NaN as unequal to itself; this check makes Equals reflexive when corners
    /// are NaN.
    /// </summary>
    private static bool IsEqual(double cr1Value, double cr2Value)
    {
        if (double.IsNaN(cr1Value) && double.IsNaN(cr2Value))
        {
            return true;
        }

        return cr1Value == cr2Value;
    }
}
