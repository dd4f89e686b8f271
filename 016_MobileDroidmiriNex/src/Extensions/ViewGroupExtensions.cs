using System.Collections.Generic;
using Android.Views;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewGroupExtensions
    {
        /// <summary>
        /// The visible views under a screen point, searched through the whole tree below the group:
        /// each hit child comes before the hits inside it.
        /// </summary>
        public static IEnumerable<View> FindChildViewsAtPosition(this ViewGroup viewGroup, int rawX, int rawY)
        {
            for (var i = 0; i < viewGroup.ChildCount; i++)
            {
                var child = viewGroup.GetChildAt(i);
                if (child == null || child.Visibility != ViewStates.Visible || !child.ContainsPoint(rawX, rawY))
                    continue;

                yield return child;

                if (child is ViewGroup childGroup)
                {
                    foreach (var view in childGroup.FindChildViewsAtPosition(rawX, rawY))
                        yield return view;
                }
            }
        }
    }
}
