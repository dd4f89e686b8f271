/*
 * Shared single-instance flag; while it is true, NavigationServiceBase drops push, close and
 * back-stack requests.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(INavigationState))]
    public class NavigationState : INavigationState
    {
        public bool IsLocked { get; set; }
    }
}
