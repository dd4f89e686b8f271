/*
 * Joins IApplicationController with IDisposable and adds no members, so owners can dispose the
 * controller.
 */
using System;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.Application
{
    public interface ISmallApplicationController : IApplicationController, IDisposable
    {
    }
}
