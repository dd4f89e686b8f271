/*
 * Culture contract that can store a culture name without applying it, apply a named or the current
 * culture, and signal changes.
 */
using System;

namespace Common.ViewModels.Localization
{
    public interface ICurrentCultureService
    {
        void ChangeCurrentCultureNameWithoutApplying(string value);
        void ApplyCulture(string cultureName);
        bool WasValueSet { get; }
        string GetCurrentCultureName();
        void ApplyCurrentCulture();
        event Action CurrentCultureChanged;
    }
}
