using System.Runtime.CompilerServices;

namespace Mobile.Droid.ViewModels
{
    public static class PropertyNameExtensions
    {
        /// <summary>
        /// Called from a property accessor, gives that property's name, e.g. for RaisePropertyChanged.
        /// </summary>
        public static string GetPropertyName(this object source, [CallerMemberName] string propertyName = null)
        {
            return propertyName;
        }
    }
}
