/*
 * Forwards each fail report, unchanged, to the DevFailStaticService overload with the same
 * parameters, so code that receives the interface by injection gets the static handling; the class
 * keeps no state of its own.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;

namespace Common.Domain.Application
{
    /// <summary>
    /// The injectable face of DevFailStaticService: always logs, and throws only when test tools
    /// are enabled.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IDevFailService))]
    public class DevFailService : IDevFailService
    {
        /// <summary>
        /// The message and the exception are passed on together, in this order.
        /// </summary>
        public void FailIfNeeded(string shortErrorDescriptionWithoutDynamicInfo, Exception exception)
        {
            DevFailStaticService.FailIfNeeded(shortErrorDescriptionWithoutDynamicInfo, exception);
        }

        /// <summary>
        /// For a failure with no exception to attach.
        /// </summary>
        public void FailIfNeeded(string shortErrorDescriptionWithoutDynamicInfo)
        {
            DevFailStaticService.FailIfNeeded(shortErrorDescriptionWithoutDynamicInfo);
        }

        public void FailIfNeeded(Exception exception)
        {
            DevFailStaticService.FailIfNeeded(exception);
        }
    }
}
