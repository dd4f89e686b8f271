// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.Droid.Views
{
    /// <summary>
    /// Carries an adapter's item where Android asks for a Java object.
    /// </summary>
    public class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object value)
        {
            Object = value;
        }

        public object Object { get; }

        /// <summary>The item's own text (what an auto-complete field puts in when the item is picked).</summary>
        public override string ToString() => Object?.ToString() ?? string.Empty;
    }
}
