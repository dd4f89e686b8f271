namespace Mobile.CrossDomain.NewChartApi
{
    /// <summary>
    /// Chart provider for hosts that draw nothing an algo adds: there is no chart area to give.
    /// </summary>
    public class SmallDummyChartProvider : ISmallChartProvider
    {
        public T GetDefaultArea<T>()
        {
            return default(T);
        }

        public void Dispose()
        {
        }
    }
}
