/*
 * Turns an exception into a hash code returned as a string.
 */
using System;

namespace Core.Framework.Extension.Application.Exceptions
{
	public interface IHashCodeCalculator
	{
		string CalculateHashCode(Exception exception);
	}
}
