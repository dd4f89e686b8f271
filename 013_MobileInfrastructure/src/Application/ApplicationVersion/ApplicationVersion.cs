/*
 * Holds a three-part numeric version that cannot change after construction; the constructor throws
 * InvalidOperationException for any negative part and accepts zero.
 */
using System;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	public class ApplicationVersion
	{
		public int Major { get; }
		public int Minor { get; }
		public int Build { get; }

		public ApplicationVersion(int major, int minor, int build)
		{
			if (major < 0 || minor < 0 || build < 0)
			{
				throw new InvalidOperationException("All parts of version must be > 0");
			}

			Major = major;
			Minor = minor;
			Build = build;
		}
	}
}
