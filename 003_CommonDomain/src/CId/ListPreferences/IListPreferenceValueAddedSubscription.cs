/*
 * Raises PreferenceAdded with PreferenceValueAddedArgs when a value is added to a list preference.
 */
using System;

namespace Common.Domain.CId.ListPreferences
{
    public interface IListPreferenceValueAddedSubscription
    {
        event Action<PreferenceValueAddedArgs> PreferenceAdded;
    }
}
