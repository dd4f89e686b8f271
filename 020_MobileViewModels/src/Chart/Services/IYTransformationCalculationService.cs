namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Calculates an instance of <see cref="IYTransformation"/>, according <see cref="ScaleMode"/>.
	/// See <see cref="IYTransformation"/> for more details.
	/// </summary>
	public interface IYTransformationCalculationService
	{
		/// <summary>
		/// The offsets reserve space at the top and bottom; a null range is allowed.
		/// </summary>
		IYTransformation Calculate(MinMax? minMax, 
			double heightInPixels, 
			double topOffset, 
			double bottomOffset);
	}
}
