/*
 * Defines seven log levels as ordered singletons, compared by an ordinal that runs from Trace (0)
 * to Off (6). The comparison operators, equality, the hash code and the enum mapping all rest on
 * that ordinal. LogService filters with "<", so a service level of Warn drops Trace, Debug and
 * Info events. A level of Off drops every level below it.
 */
using System;
using System.Diagnostics;

namespace Common.Infrastructure.Instrumentation.Log
{
    [DebuggerDisplay("{Name}")]
    public class LogLevel : IComparable<LogLevel>
    {
        /// <summary>
        /// Ordinals must keep increasing with severity, because every comparison and the hash code
        /// use them.
        /// </summary>
        public static readonly LogLevel Trace = new LogLevel("Trace", 0, LogLevelEnum.Trace);
        public static readonly LogLevel Debug = new LogLevel("Debug", 1, LogLevelEnum.Debug);
        public static readonly LogLevel Info = new LogLevel("Info", 2, LogLevelEnum.Info);
        public static readonly LogLevel Warn = new LogLevel("Warn", 3, LogLevelEnum.Warn);
        public static readonly LogLevel Error = new LogLevel("Error", 4, LogLevelEnum.Error);
        public static readonly LogLevel Fatal = new LogLevel("Fatal", 5, LogLevelEnum.Fatal);
        public static readonly LogLevel Off = new LogLevel("Off", 6, LogLevelEnum.Off);

        /// <summary>
        /// The constructor is private, so the seven static fields are the only instances. For maps
        /// enum values back onto them.
        /// </summary>
        private LogLevel(string name, int ordinal, LogLevelEnum enumValue)
        {
            Name = name;
            EnumValue = enumValue;
            _ordinal = ordinal;
        }

        public string Name { get; }

        public LogLevelEnum EnumValue { get; }

        private readonly int _ordinal;

        /// <summary>
        /// Reference equality short-circuits to 0, and a null other sorts below every level.
        /// Otherwise the ordinals decide: Error (4) against Info (2) gives a positive result.
        /// </summary>
        public int CompareTo(LogLevel other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }

            if (other is null)
            {
                return 1;
            }

            return _ordinal.CompareTo(other._ordinal);
        }

        public static LogLevel For(LogLevelEnum logLevelEnum)
        {
            switch (logLevelEnum)
            {
                case LogLevelEnum.Trace:
                    return Trace;
                case LogLevelEnum.Debug:
                    return Debug;
                case LogLevelEnum.Info:
                    return Info;
                case LogLevelEnum.Warn:
                    return Warn;
                case LogLevelEnum.Error:
                    return Error;
                case LogLevelEnum.Fatal:
                    return Fatal;
                case LogLevelEnum.Off:
                    return Off;
                default:
                    // Any enum value outside the seven cases, such as one made by casting an
                    // arbitrary integer, throws.
                    throw new ArgumentOutOfRangeException(nameof(logLevelEnum), logLevelEnum, null);
            }
        }

        /// <summary>
        /// Each operator calls CompareTo on its left operand, so that operand must not be null. A
        /// null right operand compares as lower.
        /// </summary>
        public static bool operator ==(LogLevel one, LogLevel another)
        {
            return one.CompareTo(another) == 0;
        }

        public static bool operator !=(LogLevel one, LogLevel another)
        {
            return !(one == another);
        }

        public static bool operator >(LogLevel one, LogLevel another)
        {
            return one.CompareTo(another) > 0;
        }

        public static bool operator <(LogLevel one, LogLevel another)
        {
            return one.CompareTo(another) < 0;
        }

        public static bool operator >=(LogLevel one, LogLevel another)
        {
            return one.CompareTo(another) >= 0;
        }

        public static bool operator <=(LogLevel one, LogLevel another)
        {
            return one.CompareTo(another) <= 0;
        }

        /// <summary>
        /// Equality rests on the ordinal alone, which matches GetHashCode returning that same
        /// ordinal.
        /// </summary>
        protected bool Equals(LogLevel other)
        {
            return _ordinal == other._ordinal;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An object of a different runtime type is never equal, even with a matching ordinal.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((LogLevel) obj);
        }

        public override int GetHashCode()
        {
            return _ordinal;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
