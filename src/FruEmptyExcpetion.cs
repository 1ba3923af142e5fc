/*
 * Exception type whose constructors pass any given message and inner exception straight to
 * Exception.
 */
using System;

namespace Intel.GALDETRO.Formats.Fru
{
    public class FruEmptyExcpetion : Exception
    {
        public FruEmptyExcpetion(string message)
            : base(message)
        {
        }

        /// <summary>
        /// With no message, Message falls back to the default text Exception supplies.
        /// </summary>
        public FruEmptyExcpetion()
        { }

        public FruEmptyExcpetion(string message, Exception innerExption)
            : base(message, innerExption)
        {
        }

    }
}
