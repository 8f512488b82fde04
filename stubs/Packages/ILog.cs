// Stand-in for the maker's logging package: the logger contract that ModuleProvider calls.
using System;

namespace Intuit.DORLEDEX.Accelerators.Logging
{
    /// <summary>
    /// Logger for the class T.
    /// </summary>
    public interface ILog<T>
    {
        /// <summary>
        /// Logs an error with the exception that caused it.
        /// </summary>
        void Error(string message, Exception exception);
    }
}
