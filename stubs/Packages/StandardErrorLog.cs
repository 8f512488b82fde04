// Stand-in for the maker's logging package: a logger that writes to standard error.
using System;

namespace Intuit.DORLEDEX.Accelerators.Logging
{
    /// <summary>
    /// Writes errors, with their exception's message, to standard error.
    /// </summary>
    public sealed class StandardErrorLog<T> : ILog<T>
    {
        /// <inheritdoc />
        public void Error(string message, Exception exception)
        {
            Console.Error.WriteLine($"{typeof(T).Name}: {message}: {exception.Message}");
        }
    }
}
