/*
 * A parameter type with no members and only a parameterless constructor.
 */
namespace Mobile.ViewModels.Navigation
{
    public class EmptyViewModelParameter
    {
        public EmptyViewModelParameter()
        {
        }
    }
}
