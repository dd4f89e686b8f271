/*
 * Mutable pair of strings, ShortLink and AnonymId, both null until assigned.
 */
namespace Mobile.Domain.Analytic
{
    public class AttributionData
    {
        public string ShortLink { get; set; }
        public string AnonymId { get; set; }
    }
}
