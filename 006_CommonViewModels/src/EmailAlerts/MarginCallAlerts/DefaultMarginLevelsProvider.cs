/*
 * Registered single-instance provider of the fixed margin levels offered by default, listed from
 * highest to lowest, and of the level at which trading is flagged as restricted.
 */
namespace Common.ViewModels.EmailAlerts.MarginCallAlerts
{
	using System.Collections.Generic;

	using Core.Container.Attributes;

	[Export(InstanceKind.Single, typeof(IDefaultMarginLevelsProvider))]
	public class DefaultMarginLevelsProvider : IDefaultMarginLevelsProvider
	{
		private static readonly decimal[] _defaultMarginLevels =
		{
			5000, 4000, 3000, 2000, 1500, 1000, 800, 600, 500, 400, 350, 300,
			250, 200, 190, 180, 170, 160, 150, 140, 130, 120, 110, 100, 90, 80,
			70, 60, 50, 40, 30
		};

		public decimal RestrictedMarginLevel => 100;

		public IEnumerable<decimal> DefaultMarginLevels => _defaultMarginLevels;
	}
}
