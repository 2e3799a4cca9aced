/*
 * Counts calls and invokes a stored action: Run fires it every Interval calls and restarts the
 * count, while RunOnce fires it a single time until Reset clears the counter.
 */
using System;

namespace Solleren.TSS.Models.Tasks
{
	public struct IntervalUpdater
	{
		System.Action _action;
		int _count;
		int _interval;

		public IntervalUpdater(System.Action action)
		{
			this._action = action;
			_count = 0;
			_interval = 1;
		}

		public IntervalUpdater(System.Action action, int interval)
		{
			this._action = action;
			_count = 0;
			_interval = interval;
		}

		public int Interval
		{
			set { _interval = value; }
			get { return _interval; }
		}

		/// <summary>
		/// With Interval 2, calls one and two only count, call three fires the action, and later
		/// calls do nothing.
		/// </summary>
		public void RunOnce()
		{
			if (_count < Interval)
			{
				_count++;
			}
			else if (_count == Interval)
			{
				_action();
				_count++;
			}
		}

		public void Run()
		{
			_count++;
			if (_count == Interval)
			{
				_action();
				_count = 0;
			}
		}

		public void RunOnce(bool reset)
		{
			if (reset) Reset();
			else RunOnce();
		}

		public void Reset()
		{
			_count = 0;
		}
	}
}
