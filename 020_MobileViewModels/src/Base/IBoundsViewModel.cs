/*
 * Anything with readable and writable layout bounds.
 */
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Base;

public interface IBoundsViewModel
{
	Bounds Bounds { get; set; }
}
