using System;
using System.Globalization;
using System.Numerics;
using Core.Framework.Extension.Extensions;

namespace Common.Domain
{
	/// <summary>
	///		Значения цен инструмента.
	/// </summary>
	/// <remarks>
	///		Объект неизменяем и построен на value-типах.
	///	</remarks>
	public class DigitsInfo : IPriceFormatter
	{
		#region Fields

		private readonly string _format;

		#endregion

		#region Constructors

		/// <summary>
		///		Создать объект <see cref="DigitsInfo"/>.
		/// </summary>
		/// <param name="digits"> Точность расчёта. </param>
		/// <param name="pipPosition"> Количество значимых знаков для цен (порядок пипса). </param>
		public DigitsInfo(int digits, int pipPosition)
		{
			Digits = digits;
			PipPosition = pipPosition;
			// Example: PipPosition 4 gives PipSize 0.0001; the double result is cast to decimal.
			PipSize = (decimal)Math.Pow(10.0, 0 - PipPosition);
			// Example: digits 5 gives MinimumChange 0.00001.
			MinimumChange = (decimal)Math.Pow(10.0, 0 - digits);
			// A negative digits count cannot form an "F" pattern, so the general format is used
			// instead; digits 3 gives "F3" and 1.5 prints as "1.500".
			_format = (Digits >= 0) ? ("F" + digits) : "G";
		}

		#endregion

		#region Properties

		/// <summary>
		///		Выключенная инициализация объекта точности значений цен.
		/// </summary>
		public static readonly DigitsInfo DisabledDigitsInfo = new DigitsInfo(-1, -1);

		/// <summary>
		///		Точность расчета.
		/// </summary>
		public int Digits { get; }

		/// <summary>
		///		Allowed significant digits for a symbol prices (pip position).
		/// </summary>
		public int PipPosition { get; }

		/// <summary>
		///		Размер пипса. Пипс – это наименьшая единица изменения цены, как правило,
		///		она равна 0,0001. Для инструментов с пятью знаками после запятой пипс равен 0,00001.
		///		Передается целое число 10, возведенное в степень, отрицательную PipPosition.
		///	</summary>
		public decimal PipSize { get; }

		/// <summary>
		///		Минимальное изменение котировки.
		///	</summary>
		public decimal MinimumChange { get; }

		/// <summary>
		///		Количество знаков после запятой для котировки инструмента.
		/// </summary>
		public int PointDigits => Digits - PipPosition;

		/// <summary>
		///		Количество знаков после запятой для пипсов. 
		///	</summary>
		public int PipsDigits => 2;

		#endregion

		#region Methods

		/// <inheritdoc />
		public string FormatPrice(decimal value)
		{
			// Invariant culture keeps the decimal separator a dot whatever the user's locale.
			return value.ToString(_format, CultureInfo.InvariantCulture);
		}

		/// <summary>
		///		Приведение цены к правильному формату.
		/// </summary>
		/// <param name="price"> Цена. </param>
		/// <returns>
		///		Приведенная цена.
		///	</returns>
		public decimal RoundPrice(decimal price)
		{
			// Only the disabled marker -1 skips rounding; any other negative Digits would make
			// Math.Round throw.
			if (Digits == -1)
			{
				return price;
			}

			// Math.Round on decimal uses banker's rounding by default, so 1.125 at 2 digits gives
			// 1.12.
			return Math.Round(price, Digits);
		}

		/// <summary>
		///		Приведение цены к правильному формату.
		/// </summary>
		/// <param name="price"> Цена. </param>
		/// <returns>
		///		Приведенная цена.
		///	</returns>
		public decimal? RoundPrice(decimal? price)
		{
			if (price == null)
			{
				return null;
			}

			return RoundPrice(price.Value);
		}

		/// <inheritdoc />
		public bool Equals(DigitsInfo other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return (other.Digits == Digits) && (other.PipPosition == PipPosition);
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// An exact type check, so instances of a derived type never equal a DigitsInfo.
			if (obj.GetType() != typeof(DigitsInfo))
			{
				return false;
			}

			return Equals((DigitsInfo)obj);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			unchecked
			{
				// Equal objects share Digits and PipPosition, so the hash uses only these two;
				// unchecked lets the multiply wrap on overflow.
				return (Digits * 397) ^ PipPosition;
			}
		}

		/// <summary>
		///		Оператор сравнения.
		/// </summary>
		/// <param name="left">Левый объект сравнения.</param>
		/// <param name="right">Правый объект сравнения.</param>
		/// <returns>Результат сравнения.</returns>
		public static bool operator ==(DigitsInfo left, DigitsInfo right)
		{
			// Two nulls are equal; a null against an instance is not.
			if (ReferenceEquals(left, null))
			{
				return ReferenceEquals(right, null);
			}

			return left.Equals(right);
		}

		/// <summary>
		///		Оператор сравнения.
		/// </summary>
		/// <param name="left">Левый объект сравнения.</param>
		/// <param name="right">Правый объект сравнения.</param>
		/// <returns>Результат сравнения.</returns>
		public static bool operator !=(DigitsInfo left, DigitsInfo right)
		{
			return !(left == right);
		}

		#endregion
	}
}
