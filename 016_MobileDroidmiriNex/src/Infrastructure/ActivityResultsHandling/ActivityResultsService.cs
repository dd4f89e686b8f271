/*
 * Routes Android activity results to registered handlers by request code. One-time handlers
 * receive a fresh code from a rotating pool starting at 1000 and are removed when their result
 * arrives. Range handlers stay until the disposable returned at registration is disposed, and they
 * get every result whose code lies in their inclusive range. OnActivityResult copies both
 * registrations under locks, then calls handlers outside the locks, so a handler can register or
 * unregister while running. Reserved ranges live in a sorted set whose comparison treats
 * overlapping ranges as equal, which is how overlaps are detected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Disposables;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
  public class ActivityResultsService : IActivityResultsService
  {
    #region Fields

    /// <summary>
    /// The constructor also reserves the one-time pool in _ranges, so ReserveRequestCodesRange
    /// rejects ranges that overlap it.
    /// </summary>
    private const int OneTimeRequestCodesStart = 1000;
    private const int OneTimeRequestCodesEnd = 1999;

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ActivityResultsService));

    private readonly SortedSet<Range> _ranges;
    private readonly Dictionary<int, IActivityResultsHandler> _oneTimeHandlers;
    private readonly List<RangeHandlerInfo> _rangeHandlers;

    private int _currentOneTimeRequestCode;

    [NotNull]
    public static readonly ActivityResultsService Instance = new ActivityResultsService();

    #endregion

    #region Methods

    public void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent? data)
    {
      RangeHandlerInfo[] rangeHandlers;
      IActivityResultsHandler? oneTimeHandler;
      // The only nested locking takes _rangeHandlers before _oneTimeHandlers. Every other method
      // here takes just one of the two locks, so no opposite order exists.
      lock (_rangeHandlers)
      {
        lock (_oneTimeHandlers)
        {
          // A one-time handler is consumed on lookup. A later result with the same code reaches
          // range handlers only.
          if (_oneTimeHandlers.TryGetValue(requestCode, out oneTimeHandler))
          {
            _oneTimeHandlers.Remove(requestCode);
          }

          rangeHandlers = _rangeHandlers.ToArray();
        }
      }

      _logger.Info($"Activity result received:  {requestCode}, {resultCode}, {data}");

      // Both paths can fire: finding a one-time handler does not stop range handlers whose range
      // also covers the code.
      if (oneTimeHandler is not null)
      {
        _logger.Info($"Invoking a handler {oneTimeHandler} for {requestCode}");
        oneTimeHandler.OnActivityResult(requestCode, resultCode, data);
      }
      else if (rangeHandlers.Length == 0)
      {
        _logger.Warn($"No one-time handler found and no permanent handlers registered. Skipping result for {requestCode}");
      }

      if (rangeHandlers.Length != 0)
      {
        _logger.Info($"Invoking permanent handlers for {requestCode}");

        // Bounds are inclusive at both ends. For example, a handler registered for 2000 to 2009
        // gets 2000 and 2009 but not 2010.
        foreach (RangeHandlerInfo rangeHandler in rangeHandlers.Where(info =>
          info.RequestCodeStart <= requestCode && requestCode <= info.RequestCodeEnd))
        {
          rangeHandler.ActivityResultsHandler.OnActivityResult(requestCode, resultCode, data);
        }
      }
    }

    public int RegisterOneTimeHandler(IActivityResultsHandler handler,
      [CallerMemberName] string callerName = "", [CallerFilePath] string callerFilePath = "")
    {
      lock (_oneTimeHandlers)
      {
        // Post-increment returns the current code and then advances the counter. When the counter
        // reaches 1999 it resets to 1000, so issued codes run from 1000 to 1998. For example,
        // issuing 1998 moves the counter to 1999, which resets it to 1000.
        int requestCode = _currentOneTimeRequestCode++;

        if (_currentOneTimeRequestCode >= OneTimeRequestCodesEnd)
        {
          _currentOneTimeRequestCode = OneTimeRequestCodesStart;
        }

        _logger.Info($"Generated {nameof(requestCode)}: {requestCode} for {callerName} in {callerFilePath}");
        // Dictionary.Add throws if the code is still pending from an earlier full cycle of the
        // pool.
        _oneTimeHandlers.Add(requestCode, handler);
        return requestCode;
      }
    }

    public IDisposable RegisterRangeHandler(IActivityResultsHandler handler,
      int requestCodesStart, int requestCodesEnd,
      [CallerMemberName] string callerName = "", [CallerFilePath] string callerFilePath = "")
    {
      RangeHandlerInfo info;

      lock (_rangeHandlers)
      {
        _logger.Info($"Registering handler for " + callerName + " in " + callerFilePath);
        info = new RangeHandlerInfo(handler, requestCodesStart, requestCodesEnd);
        _rangeHandlers.Add(info);
        // Disposing the result removes this exact RangeHandlerInfo by reference. Registering the
        // same handler twice therefore creates two independent entries.
        return new RelayDisposable(() => RemoveRange(info));
      }
    }

    /// <summary>
    /// RegisterRangeHandler does not check these reservations. They only stop two callers from
    /// claiming overlapping blocks of codes.
    /// </summary>
    public bool ReserveRequestCodesRange(int requestCodesStart, int length)
    {
      // Range takes a length, not an end, and its end counts as covered. Range(2000, 10) and
      // Range(2010, 5) compare equal because 2000 + 10 is not below 2010, so they conflict.
      Range newRange = new Range(requestCodesStart, length);

      // TryGetValue finds any stored range that compares equal, meaning one that overlaps, and
      // returns the stored range for the log.
      if (_ranges.TryGetValue(newRange, out Range foundRange))
      {
        _logger.Warn($"Can't reserve range({newRange}) because already exist range({foundRange})");
        return false;
      }

      _ranges.Add(newRange);
      return true;
    }

    private void RemoveRange([NotNull] RangeHandlerInfo handler)
    {
      lock (_rangeHandlers)
      {
        _rangeHandlers.Remove(handler);
      }
    }

    #endregion

    public ActivityResultsService()
    {
      // This reserves the pool as Range(1000, 999).
      _ranges = new SortedSet<Range> { new Range(OneTimeRequestCodesStart, OneTimeRequestCodesEnd - OneTimeRequestCodesStart) };
      _oneTimeHandlers = new Dictionary<int, IActivityResultsHandler>();
      _rangeHandlers = new List<RangeHandlerInfo>();
      _currentOneTimeRequestCode = OneTimeRequestCodesStart;
    }

    private sealed class RangeHandlerInfo
    {
      #region Properties

      public IActivityResultsHandler ActivityResultsHandler { get; }
      public int RequestCodeStart { get; }
      public int RequestCodeEnd { get; }

      #endregion

      public RangeHandlerInfo(IActivityResultsHandler activityResultsHandler, int requestCodeStart, int requestCodeEnd)
      {
        ActivityResultsHandler = activityResultsHandler;
        RequestCodeStart = requestCodeStart;
        RequestCodeEnd = requestCodeEnd;
      }
    }

    [DebuggerDisplay("Start = {_start}, End = {_start + _length}, Length = {_length}")]
    private readonly struct Range : IComparable<Range>, IEquatable<Range>
    {
      #region Properties

      private readonly int _start;
      private readonly int _length;

      #endregion

      public Range(int start, int length)
      {
        _start = start;
        _length = length;
      }

      #region Methods

      /// <summary>
      /// Returns -1 only when this range ends before the other starts, 1 only when it starts after
      /// the other ends, and 0 for any overlap.
      /// </summary>
      public int CompareTo(Range other) => _start + _length < other._start
        ? -1
        : _start > other._start + other._length
          ? 1
          : 0;

      public bool Equals(Range other) => CompareTo(other) == 0;

      public override bool Equals(object? obj) => obj is Range range && Equals(range);

      public override int GetHashCode() => _start;

      public override string ToString()
      {
        return $"Start = {_start}, End = {_start + _length}, Length = {_length}";
      }

      #endregion
    }
  }
}
