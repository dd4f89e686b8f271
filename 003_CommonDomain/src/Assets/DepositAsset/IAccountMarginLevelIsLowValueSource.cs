using Common.Domain.ValueSources;

namespace Common.Domain.Assets.DepositAsset
{
    /// <summary>
    /// True while the account's margin level is known and below 100%, that is while its equity no
    /// longer covers the used margin.
    /// </summary>
    public interface IAccountMarginLevelIsLowValueSource : IValueSourcePerDependency<bool>
    {
    }
}
