/*
 * Extends the build configuration with background and keep-alive TimeSpans and a silent-start
 * flag.
 */
using System;

namespace Common.Domain.Application.Configuration
{
    public interface IDroidBuildConfiguration : IBuildConfiguration
    {
        TimeSpan BackgroundActivityTimeout { get; }

        TimeSpan DefaultKeepAlivePeriod { get; }

        bool IsSilentStartEnabled { get; }
    }
}
