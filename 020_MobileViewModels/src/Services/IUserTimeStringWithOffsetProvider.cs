/*
 * Formats a UTC time into a non-null string with a given format, and reports whether it is ready.
 */
using System;
using Common.Domain.Application.Ready;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    public interface IUserTimeStringWithOffsetProvider : IReadyStatusProvider
    {
        [NotNull]
        string Get(DateTime utcDateTime, [NotNull] string format);
    }
}
