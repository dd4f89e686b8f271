/*
 * Reads the current AvailableStatus and signals when it changes.
 */
using System;

namespace Mobile.Domain.Copy
{
	public interface ICopyAvailableRequestsStatusReader
	{
		AvailableStatus Status { get; }

		event Action StatusChanged;
	}
}
