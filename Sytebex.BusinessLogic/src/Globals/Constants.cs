/*
 * Holds two shared read-only DateTime values that mark a lower and an upper date bound.
 */
using System;

namespace Sytebex.BusinessLogic.Globals
{
    public static class Constants
    {
        public static readonly DateTime MinDateTime = new DateTime(1900, 1, 1);

        public static readonly DateTime MaxDateTime = new DateTime(2050, 12, 31);
    }
}
