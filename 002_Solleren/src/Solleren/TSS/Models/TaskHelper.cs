using System;
using System.Collections;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
	public static class TaskHelper
	{
		/// <summary>
		/// A task that completes once the seconds have passed, checking once a frame.
		/// </summary>
		public static Task CreateWaitTask(float seconds)
		{
			return new Task(Wait(seconds));
		}

		private static IEnumerator Wait(float seconds)
		{
			var end = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < end)
			{
				yield return null;
			}
		}
	}
}
