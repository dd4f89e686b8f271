/*
 * Asynchronously translates raw protobuf ROI entries, together with an all-time TWROI rate, into a
 * read-only list of domain ROI values.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Roi;
using Mobile.Protobuf.Blotter;


namespace Mobile.Infrastructure.Blotter.Translators
{
  public interface IBlotterRoiListTranslator
  {
    Task<IReadOnlyList<Roi>> Translate(IList<ProtoTWRoi> rawRois, decimal allTimeTwroiRate, IPublicCancellationToken cancellationToken);
  }
}
