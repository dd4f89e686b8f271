using Common.Domain.ValueSources;

namespace Mobile.Domain.CId
{
    /// <summary>
    /// Whether the signed-in user has confirmed the e-mail address; false when nobody is signed in.
    /// </summary>
    public interface IIsEmailConfirmedValueSource : IValueSource<bool>
    {
    }
}
