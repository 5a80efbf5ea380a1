/*
 * Stand-in for the business framework's DataUpdateException (Sage.Business.AOF), which can't be
 * had here: the exception the reporting business layer throws when a write to the database fails.
 */
using System;

namespace Sage.Business.AOF
{
    /// <summary>
    /// A write to the database failed; the message can be shown to the user.
    /// </summary>
    [Serializable]
    public class DataUpdateException : Exception
    {
        public DataUpdateException(string message)
            : base(message)
        {
        }

        public DataUpdateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
