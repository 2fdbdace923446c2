/*
 * An exception type with no message or data of its own.
 */
using System;

namespace ISBoxer_Toolkit
{
    class GenerateNothingException : Exception
    {
        public GenerateNothingException()
        {
        }
    }
}
