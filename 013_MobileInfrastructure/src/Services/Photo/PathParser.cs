/*
 * Returns the text after the last '/', or the whole string if there is none.
 */
using System.Linq;

namespace Mobile.Infrastructure.Services.Photo
{
    public class PathParser
    {
        public static string GetFileName(string pathString)
        {
            return pathString.Split(System.Convert.ToChar("/")).Last();
        }
    }
}
