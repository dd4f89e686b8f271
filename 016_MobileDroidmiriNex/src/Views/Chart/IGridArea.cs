/*
 * Chart grid area with a known size that exposes touch events, its edge effect and its Android
 * Context.
 */
using System;

using Android.Content;
using Android.Views;

using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.Chart
{
	public interface IGridArea : IViewWithSize
	{
		event EventHandler<View.TouchEventArgs> Touch;

		ChartEdgeEffect EdgeEffect { get; }

		Context Context { get; }
	}
}
