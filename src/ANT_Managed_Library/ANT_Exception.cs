/*
 * Library errors whose every message starts with "ANTLibrary Exception: ".
 */
namespace ANT_Managed_Library
{
    using System;

    public class ANT_Exception : Exception
    {
        public ANT_Exception(string exceptionDetail) : base("ANTLibrary Exception: " + exceptionDetail)
        {
        }

        public ANT_Exception(string exceptionDetail, Exception innerException) : 
            base("ANTLibrary Exception: " + exceptionDetail, innerException)
        {
        }

        /// <summary>
        /// Reuses aex.Message, which already carries the prefix, so the prefix is not added twice;
        /// aex's inner exception is not passed on.
        /// </summary>
        public ANT_Exception(ANT_Exception aex) : base(aex.Message)
        {
        }
    }
}
