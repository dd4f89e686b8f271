/*
 * Exception whose ArgumentException message is the rejected link string.
 */
using System;

namespace Mobile.Infrastructure.DeepLinks
{
    public class InvalidDeepLinkException : ArgumentException
    {
        public InvalidDeepLinkException(string link) : base(link)
        {
        }
    }
}
