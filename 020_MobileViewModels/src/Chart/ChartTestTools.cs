namespace Mobile.ViewModels.Chart
{
    // It's public because test automation is located outside ViewModels project
    public static class ChartTestTools
    {
        /// <summary>
        /// Global switch shared by all charts.
        /// </summary>
        public static bool AreEnabled;
    }
}
