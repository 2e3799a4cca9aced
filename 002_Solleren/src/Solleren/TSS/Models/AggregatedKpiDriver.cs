/*
 * Passes each KPI call on to the drivers in the Drivers list, in list order; with an empty list
 * each call does nothing.
 */
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// Hands each KPI call on to every driver in Drivers, in order.
	/// </summary>
	public class AggregatedKpiDriver : IKpiDriver
	{
		public AggregatedKpiDriver()
		{
			// The list starts empty; drivers are added to it from outside, since only the
			// property's setter is private.
			Drivers = new List<IKpiDriver>();
		}

		public List<IKpiDriver> Drivers { get; private set; }

		public void Init()
		{
			// An exception from one driver ends the loop, so drivers after it miss that call.
			foreach (var driver in Drivers) driver.Init();
		}

		public void StopSession()
		{
			foreach (var driver in Drivers) driver.StopSession();
		}

		public void StartSession()
		{
			foreach (var driver in Drivers) driver.StartSession();
		}

		public void LogEvent(string eventLog)
		{
			foreach (var driver in Drivers) driver.LogEvent(eventLog);
		}

		public void TargetComplete(KpiAction target)
		{
			foreach (var driver in Drivers) driver.TargetComplete(target);
		}

		public void ActionComplete(KpiAction target)
		{
			foreach (var driver in Drivers) driver.ActionComplete(target);
		}

		public void SendPayment(string strItemName, double item_price)
		{
			foreach (var driver in Drivers) driver.SendPayment(strItemName, item_price);
		}
	}
}
