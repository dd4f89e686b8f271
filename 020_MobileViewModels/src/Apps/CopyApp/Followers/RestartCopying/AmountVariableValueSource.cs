using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying
{
    /// <summary>
    /// PerDependency so each user gets an independent amount starting at 0, readable from any
    /// thread.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IAmountVariableValueSource))]
    public class AmountVariableValueSource : VariableValueSource<decimal>, IAmountVariableValueSource
    {
        public AmountVariableValueSource() : base(0m, ThreadKind.NotImportant)
        {
        }
    }
}
