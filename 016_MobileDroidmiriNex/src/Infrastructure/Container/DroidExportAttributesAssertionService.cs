/*
 * Rejects ExportAttribute use in the Android and shared view assemblies. When registration
 * attributes are handled by slow reflection, every type in four assemblies, reached through their
 * module types, is scanned. The first exported type found causes a throw.
 */
using System;
using System.Linq;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.ViewModels;
using Mobile.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Container
{
    public static class DroidExportAttributesAssertionService
    {
        public static void AssertIfNeeded()
        {
            // In any other handling mode the check returns at once, so the assembly scan is never
            // paid there.
            if (MobileBuildConfiguration.Instance.RegistrationAttributeHandlingMode != AttributeHandlingMode.UseSlowReflection)
                return;

            Type[] exportedMobileViewTypes = new[]
            {
                typeof(AssemblyModule),
                typeof(Mobile.Droid.Infrastructure.AssemblyModule),
                typeof(Mobile.Droid.ViewModels.AssemblyModule),
                typeof(Mobile.Views.AssemblyModule)
            }
                .SelectMany(t => t.Assembly.GetTypes())
                .ToArray()
                .Where(t => t.HasAttribute<ExportAttribute>())
                .ToArray();

            if (exportedMobileViewTypes.Any())
            {
                // Only the first offending type is named, so there may be more offenders to find
                // once that one is removed.
                throw new NotSupportedException($"ExportAttribute is used for {exportedMobileViewTypes[0].Name}. ExportAttributes cannot be used in platform-specific projects and Mobile.Views");
            }
        }
    }
}
