/*
 * Base view model that stores a Bounds value and raises a change notification only when the new
 * value differs from the stored one.
 */
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Base
{
	public abstract class BoundsViewModelBase : ViewModel, IBoundsViewModel
	{
		private Bounds _bounds;

		public Bounds Bounds
		{
			get { return _bounds; }

			set
			{
				if (Equals(_bounds, value))
					return;

				_bounds = value;
				RaisePropertyChanged(() => Bounds);
			}
		}

		/// <summary>
		/// Does nothing here; subclasses override it to release their own resources.
		/// </summary>
		public virtual void Dispose()
		{
		}
	}
}
