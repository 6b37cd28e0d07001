/*
 * An ApplicationException that carries only a message string.
 */
using System;

namespace Sytebex.Shell.Utils
{
    class DevelopmentException : ApplicationException
    {
        public DevelopmentException(String msg) : base(msg)
        {

        }
    }
}
