namespace Core.Container.Creation
{
    /// <summary>
    /// Builds one new instance; dependencies are resolved from the context it is given.
    /// </summary>
    public interface IDependencyFactory
    {
        object Create(IComponentContext resolutionContext);
    }
}
