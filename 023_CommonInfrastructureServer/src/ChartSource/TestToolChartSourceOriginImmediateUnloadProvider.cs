/*
 * Holds a switch that the test tool can flip and raises Updated only when the value actually
 * changes.
 */
using System;
using Common.Domain.Equality;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.ChartSource
{
	[Export(InstanceKind.Single, typeof(ITestToolChartSourceOriginImmediateUnloadProvider))]
	public class TestToolChartSourceOriginImmediateUnloadProvider : ITestToolChartSourceOriginImmediateUnloadProvider
	{
		private bool _unloadImmediate;

		public bool UnloadImmediate
		{
			get { return _unloadImmediate; }
			set
			{
				// Setting the current value again raises nothing.
				if (value == _unloadImmediate)
					return;

				_unloadImmediate = value;
				Updated.Raise();
			}
		}

		public event Action Updated;
	}
}
