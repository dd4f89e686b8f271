namespace Mobile.Domain.Context
{
    using Core.Container.Attributes;

    /// <summary>
    /// One per lifetime scope (like the size and entry price contexts): the order screen creates it
    /// with its comment text and the tabs resolve that same instance.
    /// </summary>
    [Export(InstanceKind.PerLifetimeScope, typeof(ICommentContext))]
    public class CommentContext : Context<string>, ICommentContext
    {
        public CommentContext(string value)
            : base(value)
        {
        }
    }
}
