/*
 * Builds a list of ROI points from server time-weighted ROI records. Timestamps arrive as UTC
 * milliseconds and are shifted to user time, so the user time service is awaited until ready
 * first. Zero or one record gives a fixed two-point list; more records are sorted and passed to
 * the ROI calculator.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Time;
using Common.Domain.User;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Extensions.Copy;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(InstanceKind.Single, typeof(IBlotterRoiListTranslator))]
    public class BlotterRoiListTranslator : IBlotterRoiListTranslator
	{
		private readonly ILocalTimeService _localTimeService;
		private readonly IRoiCalculator _roiCalculator;
		private readonly IUserTimeService _userTimeService;

		public BlotterRoiListTranslator(IUserTimeService userTimeService, ILocalTimeService localTimeService, IRoiCalculator roiCalculator)
		{
			_userTimeService = userTimeService;
			_localTimeService = localTimeService;
			_roiCalculator = roiCalculator;
		}

		public async Task<IReadOnlyList<Roi>> Translate(IList<ProtoTWRoi> rawRois, decimal allTimeTwroiRate, IPublicCancellationToken cancellationToken)
		{
			await _userTimeService.ReadyAsync(cancellationToken);

			IEnumerable<Roi> roiList;

			switch (rawRois.Count)
			{
				// With no records, two points one second apart at the current local time both
				// carry the all-time rate, converted from rate to percent.
				case 0:
					roiList = Enumerable.Range(0, 2)
						.Select(i => new Roi(_localTimeService.LocalNow.AddSeconds(i), allTimeTwroiRate.RoiValueInRateToPercent()));
					break;
				case 1:
					// A single record is repeated, giving two identical points.
					roiList = Enumerable.Repeat(TranslateRoi(rawRois.Single()), 2);
					break;
				default:
					// Records are ordered by ascending timestamp before the calculator sees them.
					// Unlike TranslateRoi, the value is only converted from server percent, with
					// no rate-to-percent step.
					var timeWeightedRois = rawRois
						.OrderBy(roi => roi.Timestamp)
						.Select(CreateTimeWeightedRoi);

					roiList = _roiCalculator.CalculateRoi(timeWeightedRois);
					break;
			}

			return roiList.ToArray();
		}

		private Roi TranslateRoi(ProtoTWRoi protoTwroi)
		{
			return new Roi(
				_userTimeService.UtcToUserTime(protoTwroi.Timestamp.GetDateTimeFromMilliseconds()),
				protoTwroi.Value.ToPercentFromServerPercent().RoiValueInRateToPercent());
		}

		private ITimeWeightedRoi CreateTimeWeightedRoi(ProtoTWRoi protoTwroi)
		{
			return new TimeWeightedRoi(
				_userTimeService.UtcToUserTime(protoTwroi.Timestamp.GetDateTimeFromMilliseconds()),
				protoTwroi.Value.ToPercentFromServerPercent());
		}
	}

}
