/*
 * Computes a hash code for an exception, returned as a string.
 */
using System;

namespace Core.Framework.Extension.Implementation.Application.Exceptions
{
	public interface INumericHashService
	{
		string CalculateHashCode(Exception exception);
	}
}
