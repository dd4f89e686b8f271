using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Instrumentation;

namespace Common.Domain.Performance
{
    /// <summary>
    /// Event wrapper whose subscribers live in a set. When test tools are enabled, each add that
    /// brings the set to 500 or more logs the subscriber counts per declaring type. Raise invokes a
    /// snapshot of the subscribers.
    /// </summary>
    public sealed class EventWithPerformanceAssert
    {
        private const int WarnSubscriptionCount = 500;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(EventWithPerformanceAssert));
        private readonly string _errorTitle;
        /// <summary>
        /// A set, so adding an equal delegate twice keeps one entry: it runs once per Raise, and
        /// one removal unsubscribes it.
        /// </summary>
        private readonly HashSet<Action> _subscriptions = new HashSet<Action>();

        public EventWithPerformanceAssert(string eventDisplayName)
        {
            _errorTitle = $"Too many subscriptions for event {eventDisplayName}. It causes slow app performance";
        }

        public event Action Event
        {
            add
            {
                _subscriptions.Add(value);

                // Checked after the add, so the 500th distinct subscription reports, and so does
                // every later add while the count stays at 500 or more.
                if (TestTools.AreEnabled && _subscriptions.Count >= WarnSubscriptionCount)
                {
                    ThrowException();
                }
            }
            remove
            {
                _subscriptions.Remove(value);
            }
        }

        /// <summary>
        /// Logs the per-type counts and then passes the title to DevFailStaticService.FailIfNeeded,
        /// which decides what happens next.
        /// </summary>
        private void ThrowException()
        {
            var dictionary = new Dictionary<Type, int>();

            foreach (var subscription in _subscriptions)
            {
                // Handlers whose method has no declaring type are left out of the counts.
                var type = subscription.Method.DeclaringType;
                if (type != null)
                {
                    if (!dictionary.ContainsKey(type))
                    {
                        dictionary[type] = 0;
                    }

                    dictionary[type]++;
                }
            }

            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(_errorTitle);

            // Largest first: 300 handlers from A and 200 from B log "A: 300" before "B: 200".
            foreach (var keyValuePair in dictionary.OrderByDescending(pair => pair.Value))
            {
                stringBuilder.AppendLine($"{keyValuePair.Key}: {keyValuePair.Value}");
            }

            _logger.Info(stringBuilder.ToString());

            DevFailStaticService.FailIfNeeded(_errorTitle);
        }

        public void Raise()
        {
            // Iterates a copy, so handlers may subscribe or unsubscribe during Raise. Such changes
            // take effect on the next Raise.
            foreach (var @event in _subscriptions.ToArray())
            {
                @event.Invoke();
            }
        }
    }
}
