/*
 * Maps a nullable flag to analytics text: null gives "partly", true gives "all" and false gives
 * "false".
 */
namespace Mobile.Infrastructure.Blotter.Analytic
{
    public static class BooleanExtensions
    {
        public static string ToIndeterminateBooleanAnalyticString(this bool? value)
        {
            if (!value.HasValue)
            {
                return "partly";
            }

            return value.Value ? "all" : "false";
        }
    }
}
