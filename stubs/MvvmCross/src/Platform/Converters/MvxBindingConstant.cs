// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Platform.Converters
{
    /// <summary>
    /// Answers a converter can give instead of a value.
    /// </summary>
    public static class MvxBindingConstant
    {
        /// <summary>
        /// Leave the bound side as it is.
        /// </summary>
        public static readonly object DoNothing = new Marker(nameof(DoNothing));

        /// <summary>
        /// The converter has no value for this input (for instance an input of another type).
        /// </summary>
        public static readonly object UnsetValue = new Marker(nameof(UnsetValue));

        private sealed class Marker
        {
            private readonly string _name;

            public Marker(string name)
            {
                _name = name;
            }

            public override string ToString()
            {
                return nameof(MvxBindingConstant) + "." + _name;
            }
        }
    }
}
