/*
 * One ROI extremum with a settable period and ROI, a decimal value and a formatted period string.
 */
using Mobile.Domain.Copy.Roi;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
	public interface IRoiExtremumViewModel : INotifyPropertyChanged, IDisposable
	{
		StrategyRoiPeriod Period { get; set; }
		decimal Value { get; }
		Roi Roi { get; set; }
		string FormattedPeriod { get; }
	}
}
