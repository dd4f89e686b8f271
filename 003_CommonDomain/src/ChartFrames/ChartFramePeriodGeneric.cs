// ReSharper disable once CheckNamespace
namespace Common.Domain.ChartFrames
{
	// This class was created to ensure a certain degree of backwards compatibility.
	// This class is defined in terms of all currently known types of ChartFramePeriod. However, in the future
	// there may be possibility to create other types of chart frame period.
	public abstract class ChartFramePeriodGeneric<T> : ChartFramePeriod
	{
		/// <summary>
		/// Only derived classes in this assembly can call this, because the constructor is
		/// internal.
		/// </summary>
		internal ChartFramePeriodGeneric(T value)
		{
			Value = value;
		}

		// The Value field is kept public in order to retain the backwards compatibility.
		public T Value { get; }

		protected override bool InternalEquals(ChartFramePeriod other)
		{
			var castOther = other as ChartFramePeriodGeneric<T>;
			if (castOther == null)
				return false;

			return Equals(castOther);
		}

		private bool Equals(ChartFramePeriodGeneric<T> other)
		{
			if (ReferenceEquals(other, null))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// The frame type check matters because Renko and Range both derive from the int
			// variant, so Renko 5 must not equal Range 5.
			return Equals(other.Value, Value) && Equals(other.FramePeriodType, FramePeriodType);
		}

		protected override int InternalGetHashCode()
		{
			// Only Value is hashed, so Renko 5 and Range 5 share a hash but still compare unequal.
			return Value.GetHashCode();
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}

}
