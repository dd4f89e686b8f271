/*
 * Wraps one target supplied at construction; Target has no setter, so the exposed target stays
 * fixed for the lifetime of this instance.
 */
using System;
using Common.Domain.Targets;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Targets.Trade
{
	[Export(InstanceKind.PerDependency, typeof(ITargetConstantContext))]
	public class TargetConstantContext : ITargetConstantContext
	{
		public TargetConstantContext(ITarget target) => Target = target;

		public ITarget Target { get; }

		public event Action Changed;
	}
}
