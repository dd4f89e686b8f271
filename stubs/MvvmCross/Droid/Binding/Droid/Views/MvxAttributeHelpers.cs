// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using Android.Content;
using Android.Util;

namespace MvvmCross.Binding.Droid.Views
{
    public static class MvxAttributeHelpers
    {
        /// <summary>
        /// The resource id given in the layout for one attribute of a styleable group (0 when absent).
        /// </summary>
        public static int ReadAttributeValue(Context context, IAttributeSet attrs, int[] groupId, int requiredAttributeId)
        {
            using (var typedArray = context.ObtainStyledAttributes(attrs, groupId))
            {
                return typedArray.GetResourceId(requiredAttributeId, 0);
            }
        }
    }
}
