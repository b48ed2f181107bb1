/*
 * Defines an exception for canceled transactions, derived from SystemException, whose empty,
 * message and message-with-inner-exception constructors simply forward to the base.
 */
using System;
using Android.Content.Res;

namespace ALRINOR.SystemUtilities
{
    public class TransactionCanceledException : SystemException
    {
        public TransactionCanceledException()
        {
            
        }

        public TransactionCanceledException(string message) : base(message)
        {
        }

        public TransactionCanceledException(string message, Exception innerException) : base (message, innerException)
        {
        }
    }
}
