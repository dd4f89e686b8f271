using System;

namespace Mobile.Droid.Infrastructure.Attributes
{
    /// <summary>
    /// Marks a view that is the root of its screen. Title is the name of the localized string
    /// that titles the screen (e.g. nameof(MobileStrings.SettingsTab)).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class RootViewAttribute : Attribute
    {
        public string Title { get; set; }
    }
}
