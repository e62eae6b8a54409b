/*
 * An exception type that carries only a message, passed to the base Exception.
 */
namespace System.Security.Authentication.OnlineId
{
    using System;

    public class OnlineIdException : Exception
    {
        public OnlineIdException(string message) : base(message)
        {
        }
    }
}
