/*
 * Represents one selectable app language. It is identified by its culture name and displayed with
 * the native name of that culture's parent, and equality and hashing use the culture name only.
 */
using System;
using System.Globalization;
using Mobile.ViewModels.Base;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Settings
{
    public class LanguageViewModel : ViewModel, IEquatable<LanguageViewModel>
    {
        public LanguageViewModel(string cultureName,  bool isSelected = false)
        {
            CultureName = cultureName;
            // For "fr-FR" the parent culture is "fr", and its native name "français" is passed to
            // Capitalize to give the display name.
            var cultureInfo = new CultureInfo(cultureName);
            DisplayName = cultureInfo.Parent.NativeName.Capitalize();
            IsSelected = isSelected;
        }

        public string DisplayName { get; }
        public string CultureName { get; }
        public bool IsSelected { get; }

        public bool Equals(LanguageViewModel other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two instances with the same culture name are equal whatever their IsSelected values.
            // GetHashCode uses the same name, so equal instances also hash alike.
            return string.Equals(CultureName, other.CultureName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The type comparison is exact, so an instance of a subclass never equals a plain
            // LanguageViewModel.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((LanguageViewModel)obj);
        }

        public override int GetHashCode()
        {
            if (CultureName == null)
            {
                return 0;
            }
            return CultureName.GetHashCode();
        }

        public static bool operator ==(LanguageViewModel left, LanguageViewModel right)
        {
            // Static object.Equals handles null operands first and only then calls the
            // Equals(object) override.
            return Equals(left, right);
        }

        public static bool operator !=(LanguageViewModel left, LanguageViewModel right)
        {
            return !Equals(left, right);
        }
    }
}
