/*
 * Extension helpers that turn an IQueueItem's date strings into DateTime values and pass the
 * item's ReserveDate to Utility for remaining-time results.
 */
using System;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
    public static class IQueueItemExtensions
    {
    	public static TimeSpan GetRemainingTime(this IQueueItem q, DateTime now)
    	{
    		return Utility.GetRemainingTime(q.ReserveDate, now);
    	}

    	public static string GetRemainingTimeString(this IQueueItem q, DateTime now)
    	{
    		return Utility.GetRemainingTimeString(q.ReserveDate, now);
    	}

    	/// <summary>
    	/// DateTime.Parse throws on text it cannot read.
    	/// </summary>
    	public static DateTime GetCreateDate(this IQueueItem q)
    	{
    		return System.DateTime.Parse(q.CreateDate);
    	}

    	public static DateTime GetReserveDate(this IQueueItem q)
    	{
    		return System.DateTime.Parse(q.ReserveDate);
    	}
    }
}
