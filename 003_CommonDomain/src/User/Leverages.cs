/*
 * Leverage choices held in one shared array, ordered from 1000 down to 1.
 */
using System;

namespace Common.Domain.User
{
    public static class Leverages
    {
        public static readonly Int32[] Values = new[] {1000, 500, 400, 200, 100, 75, 50, 30, 25, 20, 10, 5, 2, 1};
    }
}
