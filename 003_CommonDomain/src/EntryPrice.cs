namespace Common.Domain
{
	/// <summary>
	///		Цена входа.
	/// </summary>
	public struct EntryPrice
	{
		#region ctor

		/// <summary>
		///		Создать объект <see cref="EntryPrice"/>.
		/// </summary>
		/// <param name="value"> Значение. </param>
		public EntryPrice(decimal? value)
		{
			// A null value stands for no entry price.
			Value = value;
		}

		#endregion

		#region Properties

		/// <summary>
		///		Значение.
		/// </summary>
		public decimal? Value { get; }

		#endregion
	}
}
