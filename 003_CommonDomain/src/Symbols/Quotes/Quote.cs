using System;

namespace Common.Domain.Symbols.Quotes
{
  /// <summary>
  /// A price together with the digits of its symbol, which say how it is formatted, rounded and
  /// measured in pips. Immutable.
  /// </summary>
  public readonly struct Quote : IEquatable<Quote>, IComparable<Quote>
  {
    public Quote(DigitsInfo digitsInfo, decimal value)
    {
      DigitsInfo = digitsInfo;
      Value = value;
    }

    public DigitsInfo DigitsInfo { get; }

    public decimal Value { get; }

    public string GetFormattedPrice()
    {
      return DigitsInfo.FormatPrice(Value);
    }

    /// <summary>
    /// The price as a number of pips, e.g. 0.0012 with a pip size of 0.0001 gives 12.
    /// </summary>
    public decimal ToPips()
    {
      return Value / DigitsInfo.PipSize;
    }

    /// <summary>
    /// The price moved by the given number of pips; negative pips move it down.
    /// </summary>
    public Quote AddPips(decimal pips)
    {
      return new Quote(DigitsInfo, Value + pips * DigitsInfo.PipSize);
    }

    /// <summary>
    /// No pips give no quote.
    /// </summary>
    public Quote? AddPips(decimal? pips)
    {
      return pips.HasValue ? AddPips(pips.Value) : (Quote?)null;
    }

    /// <summary>
    /// The midpoint of two quotes, rounded to the digits of the first; null when either is missing.
    /// </summary>
    public static Quote? Average(Quote? first, Quote? second)
    {
      if (first == null || second == null)
      {
        return null;
      }

      var digitsInfo = first.Value.DigitsInfo;
      return new Quote(digitsInfo, digitsInfo.RoundPrice((first.Value.Value + second.Value.Value) / 2));
    }

    public bool Equals(Quote other)
    {
      return Value == other.Value && DigitsInfo == other.DigitsInfo;
    }

    public override bool Equals(object obj)
    {
      return obj is Quote other && Equals(other);
    }

    public override int GetHashCode()
    {
      return Value.GetHashCode();
    }

    public int CompareTo(Quote other)
    {
      return Value.CompareTo(other.Value);
    }

    public override string ToString()
    {
      return GetFormattedPrice();
    }

    public static Quote operator +(Quote left, Quote right)
    {
      return new Quote(left.DigitsInfo, left.Value + right.Value);
    }

    public static Quote operator -(Quote left, Quote right)
    {
      return new Quote(left.DigitsInfo, left.Value - right.Value);
    }

    public static bool operator ==(Quote left, Quote right)
    {
      return left.Equals(right);
    }

    public static bool operator !=(Quote left, Quote right)
    {
      return !left.Equals(right);
    }

    public static bool operator >(Quote left, Quote right)
    {
      return left.Value > right.Value;
    }

    public static bool operator <(Quote left, Quote right)
    {
      return left.Value < right.Value;
    }

    public static bool operator >=(Quote left, Quote right)
    {
      return left.Value >= right.Value;
    }

    public static bool operator <=(Quote left, Quote right)
    {
      return left.Value <= right.Value;
    }
  }
}
