/*
 * Makes a key from the type's short name plus a new GUID, unique per call.
 */
using System;

namespace Mobile.ViewModels.Navigation.Registry
{
    public class ViewModelUniqueKeyGenerator : IViewModelUniqueKeyGenerator
    {
        public string Generate(Type viewModelType)
        {
            return $"{viewModelType.Name} {Guid.NewGuid()}";
        }
    }
}
