/*
 * Supplies the DigitsInfo of the current symbol as a per-dependency value source on the main
 * thread. Invalidate is hooked to symbol changes, and CalculateValue reads DigitsInfo from
 * whatever symbol is current.
 */
using Common.Domain;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Controls.Base
{
    [Export(InstanceKind.PerDependency, typeof(IDigitsInfoValueSource))]
	public class DigitsInfoValueSource : ValueSourcePerDependency<DigitsInfo>, IDigitsInfoValueSource
	{
        private readonly ISymbolContext _symbolContext;

        public DigitsInfoValueSource(ISymbolContext symbolContext)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _symbolContext.ValueChanged += Invalidate;
        }

        public override void Dispose()
        {
            // Unhooked before base disposal, so a later symbol change cannot invalidate a disposed
            // source.
            _symbolContext.ValueChanged -= Invalidate;
            base.Dispose();
        }

        protected override DigitsInfo CalculateValue()
        {
            return _symbolContext.Value.DigitsInfo;
        }
    }
}
