using System;

namespace AzureTableRestAccess.Providers
{
    public static class ExceptionUtil
    {
        /// <summary>
        /// Follows InnerException to the end, so an AggregateException from .Result gives the
        /// failure that caused it.
        /// </summary>
        public static Exception ExtractInnerMost(Exception e)
        {
            while (e.InnerException != null)
                e = e.InnerException;
            return e;
        }
    }
}
