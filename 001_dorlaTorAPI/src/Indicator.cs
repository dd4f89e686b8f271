using System;
using System.ComponentModel;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// The base class for all indicators
    /// </summary>
    public abstract class Indicator : Algo, IIndicator
    {
        /// <summary>
        /// Delegates are created once in the constructor, so each call does not allocate a new one.
        /// </summary>
        private readonly Action<int> _calculateMethod;
        private readonly Action<object> _initializeMethod;

        /// <summary>
        /// The implementation of this method will handle the data logic of your indicators. Use the function to calculate and save the values in IndicatorDataSeries objects.
        /// </summary>
        /// <param name="index">The index of the bar in <see cref="MarketSeries"/> that is being processed by the Indicator</param>
        public abstract void Calculate(int index);

        /// <summary>
        /// The constructor
        /// </summary>
        protected Indicator()
        {
            _calculateMethod = Calculate;
            // The discard parameter fits Initialize to the same Action<T> shape that Calculate
            // uses.
            _initializeMethod = _ => Initialize();
        }

        /// <summary>
        /// Flag indicating if last bar of <see cref="MarketSeries"/> is reached - the bar that is forming.
        /// Please note that for some chart types there can be more than one additional bars added, so do not rely on this value for indicator logic, instead use <see cref="IsLastBar"/> which is guaranteed to be true for last bar.
        /// </summary>
        [Obsolete("Use IsLastBar property instead.")]
        [HideFromIntellisence, HideFromApiReference, EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsRealTime { get { return IsLastBar; } }

        /// <summary>
        /// Flag indicating if the last bar of <see cref="MarketSeries"/> is being processed
        /// </summary>
        public bool IsLastBar { get; internal set; }

        /// <summary>
        /// The indicator area in the chart
        /// </summary>
        public IndicatorArea IndicatorArea { get { return ChartProvider.GetDefaultArea<IndicatorArea>(); } }

        /// <summary>
        /// Set by the platform; Account throws NullReferenceException if it is read before this is
        /// assigned.
        /// </summary>
        internal IAccountProvider AccountProvider { get; set; }

        /// <summary>
        /// The account of this indicator
        /// </summary>
        public IAccount Account => AccountProvider.GetAccount();

        internal void CalculateInternal(int index)
        {
            // Exceptions are logged and not rethrown, so a failing bar does not stop later bars
            // from calculating.
            SafeExecute("Calculate", _calculateMethod, index);
        }

        internal void InitializeInternal()
        {
            // A failed Initialize is only logged, so Calculate still runs afterwards on whatever
            // state was set up.
            SafeExecute("Initialize", _initializeMethod, null);
        }

        /// <summary>
        /// Runs once before calculating, the right place for initializing indicator components and plotting.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// Every exception is caught, so callers never learn of a failure except through the log.
        /// </summary>
        private void SafeExecute<T>(string methodName, Action<T> methodToExecute, T state)
        {
            try
            {
                methodToExecute(state);
            }
            catch (Exception ex)
            {
                // Only the exception's type name and message are logged, not its stack trace.
                var message = $"Crashed in {methodName} with {ex.GetType().Name}: {ex.Message}";
                LogService.Write(LogMessageType.Error, message);
            }
        }

        /// <summary>
        /// Returns string representation of this object
        /// </summary>
        public override string ToString()
        {
            // Gives only the runtime type name, not any parameter values.
            return GetType().Name;
        }
    }
}
