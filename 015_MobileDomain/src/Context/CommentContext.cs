namespace Mobile.Domain.Context
{
    using Core.Container.Attributes;

    /// <summary>
    /// A new instance is created per request, each holding its own comment text.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ICommentContext))]
    public class CommentContext : Context<string>, ICommentContext
    {
        public CommentContext(string value)
            : base(value)
        {
        }
    }
}
