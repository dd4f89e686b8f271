/*
 * Reads the copy active flag and signals when it changes.
 */
using System;

namespace Mobile.Domain.Copy
{
	public interface ICopyActiveStatusReader
	{
		bool IsActive { get; }
		event Action IsActiveChanged;
	}
}
