using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Network.Ping;

namespace Mobile.Droid.miriNex.Infrastructure.Ping
{
    public class AndroidPingApiWrapper : IPingApiWrapper
    {
        /// <summary>
        /// A 64-byte payload holding the bytes 0 to 63, shared by every request from this instance.
        /// </summary>
        private readonly byte[] _payload = Enumerable.Range(0, 64).Select(i => checked((byte)i)).ToArray();
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AndroidPingApiWrapper));

        public Task<CustomPingResult> PingAddressAsync(
            string address,
            int times,
            TimeSpan eachAttemptTimeout,
            IPublicCancellationToken publicCancellationToken)
        {
            TaskCompletionSource<CustomPingResult> taskCompletionSource = new TaskCompletionSource<CustomPingResult>();
            // Statuses collect every reply, while round trips collect only the successful ones.
            List<IPStatus> statuses = new List<IPStatus>(times);
            List<long> roundTrips = new List<long>(times);
            // Counts completed attempts, including those without a reply; it is only changed
            // inside the completion handler.
            int attempts = 0;
            System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();

            void SendPing()
            {
                _logger.Info("Sending ping request to: " + address);
                try
                {
                    // The conversion to int is checked, so a timeout above int.MaxValue
                    // milliseconds throws and the catch faults the task.
                    ping.SendAsync(address, checked((int)eachAttemptTimeout.TotalMilliseconds), _payload);
                }
                catch (Exception exception)
                {
                    taskCompletionSource.SetException(exception);
                }
            }

            void OnPingCompleted(object sender, PingCompletedEventArgs args)
            {
                // The caller's token is checked only when a reply arrives, so cancellation takes
                // effect between attempts, not during one.
                if (publicCancellationToken.IsCanceled || args.Cancelled)
                {
                    ping.Dispose();
                    taskCompletionSource.SetCanceled();
                    return;
                }

                Exception error = args.Error;
                if (error != null)
                {
                    ping.Dispose();
                    taskCompletionSource.SetException(error);
                    return;
                }

                // Attempts are counted even when Reply is null, so the sequence still ends after
                // the requested number of completions.
                attempts = checked(attempts + 1);
                PingReply reply = args.Reply;
                if (reply != null)
                {
                    IPStatus status = reply.Status;
                    statuses.Add(status);
                    if (status == IPStatus.Success)
                    {
                        long roundtripTime = args.Reply.RoundtripTime;
                        _logger.Info($"Ping request to {address} successful. Roundtrip time: {roundtripTime} ms");
                        roundTrips.Add(roundtripTime);
                    }
                    else
                    {
                        _logger.Info($"Ping request to {address} failed. Status: {status}");
                    }
                }

                // Example: with times = 3 three requests go out one after another; after the third
                // completion attempts is 3 and the result is built.
                if (attempts < times)
                {
                    SendPing();
                    return;
                }

                ping.PingCompleted -= OnPingCompleted;
                // Example: statuses Success, TimedOut, Success with round trips of 10 and 21 ms
                // give successCount 2, an average of 15.5 truncated to 15, and failures
                // ["TimedOut"].
                int successCount = statuses.Count(status => status == IPStatus.Success);
                // With no successes the average is 0, because Average would throw on an empty
                // list.
                double averageRoundTrip = roundTrips.Count > 0 ? roundTrips.Average() : 0d;
                CustomPingResult result = new CustomPingResult(
                    address,
                    times,
                    successCount,
                    checked((long)averageRoundTrip),
                    statuses.Where(s => s != IPStatus.Success).Select(s => s.ToString()).ToArray());
                ping.Dispose();
                taskCompletionSource.SetResult(result);
            }

            // The handler is attached before the first send so that no completion is missed.
            ping.PingCompleted += OnPingCompleted;
            // Even when times is zero or less, one request is still sent before the result is
            // produced.
            SendPing();
            return taskCompletionSource.Task;
        }
    }
}
