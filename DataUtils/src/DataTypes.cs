/*
 * Declares the object state values and the notification delegates, with and without an exception
 * argument, that are shared across the library.
 */
using System;

namespace DataUtils
{
    public enum ObjectStateEnum
    {
        Unknown,
        NotAvaliable,
        Avaliable,
        Loaded,
        UpToDate
    }

    public delegate void ObjectInvalidateNotify();

    public delegate void ObjectUpdateNotify();

    public delegate void ConnectionIssueNotify(Exception e);
}
