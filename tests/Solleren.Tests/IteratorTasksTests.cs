/*
 * Tests of the iterator task library, stepped by hand with MoveNext instead of a scheduler. Each
 * routine yields once before it acts, so one MoveNext leaves a task part-way, and the cancel tests
 * rely on that to act between steps. The tests cover the order of chained steps, errors stopping a
 * chain and reaching OnErrorAsOne, exceptions thrown by callbacks, and the two ways of cancelling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Xunit;

namespace Solleren.Tests
{
	public class IteratorTasksTests
	{
		/// <summary>
		/// Steps the task as the coroutine scheduler does, until it has ended.
		/// </summary>
		static void Run(Task task)
		{
			// The cap of 1000 steps stops a task that never ends from hanging the test; the
			// asserts after it then report the task's status.
			for (int i = 0; i < 1000 && !task.IsDone; i++)
			{
				task.MoveNext();
			}
		}

		static IEnumerator Steps(List<string> log, string name, int count)
		{
			for (int i = 0; i < count; i++)
			{
				log.Add(name + i);
				yield return null;
			}
		}

		static IEnumerator Request(Action<int> success, CancellationTokenSource cts, int value)
		{
			// This first yield is what lets a test cancel after one MoveNext, before the token is
			// checked and success is called.
			yield return null;
			cts.Token.ThrowIfCancellationRequested();
			success(value);
		}

		static IEnumerator FailingRequest(Action<int> success)
		{
			yield return null;
			throw new InvalidOperationException("server error");
		}

		[Fact]
		public void ChainRunsEachStepInOrderAndSucceeds()
		{
			var log = new List<string>();
			var cts = new CancellationTokenSource();
			var first = new Task<int>(success => Request(success, cts, 20)) { Cancellation = cts };
			var chain = first
				.ContinueWithTask(() => new Task(Steps(log, "next", 2)))
				.ContinueWith(() => Steps(log, "last", 1));

			Run(chain);

			Assert.Equal(TaskStatus.RanToCompletion, chain.Status);
			Assert.Null(chain.Error);
			Assert.Equal(20, first.Result);
			// Each continuation starts only when the one before it has ended, giving next0, next1,
			// then last0.
			Assert.Equal(new[] { "next0", "next1", "last0" }, log);
		}

		[Fact]
		public void ErrorThrownByTheRoutineReachesOnErrorAsOneAndStopsTheChain()
		{
			var nextRan = false;
			IEnumerable<Exception> reported = null;
			var chain = new Task<int>(FailingRequest)
				.ContinueWithTask(() => { nextRan = true; return Task.Empty(); })
				.OnErrorAsOne(errors => reported = errors.ToList());

			Run(chain);

			Assert.Equal(TaskStatus.Faulted, chain.Status);
			Assert.False(nextRan);
			var error = Assert.Single(reported);
			Assert.IsType<InvalidOperationException>(error);
			Assert.Same(error, chain.Error);
		}

		[Fact]
		public void ACallbackThatThrowsIsLoggedOnceWithItsPlaceAndFaultsTheTaskForItsErrorHandlers()
		{
			var logged = new List<string>();
			// The log callback is process-wide, so the finally block below sets it back to null
			// even when an assert fails.
			UnityEngine.Application.RegisterLogCallback((condition, stackTrace, type) => logged.Add(type + " " + condition));
			try
			{
				IEnumerable<Exception> reported = null;
				var task = new Task<int>(success => Request(success, new CancellationTokenSource(), 3))
					.OnComplete(t => { throw new InvalidOperationException("callback broke"); });
				task.OnErrorAsOne(errors => reported = errors.ToList());

				Run(task);

				var line = Assert.Single(logged);
				Assert.StartsWith("Exception InvalidOperationException: callback broke", line);
				// The logged condition names this test method, the place where the throwing
				// callback is defined.
				Assert.Contains(nameof(ACallbackThatThrowsIsLoggedOnceWithItsPlaceAndFaultsTheTaskForItsErrorHandlers), line);
				Assert.Equal(TaskStatus.Faulted, task.Status);
				Assert.IsType<InvalidOperationException>(Assert.Single(reported));
			}
			finally
			{
				UnityEngine.Application.RegisterLogCallback(null);
			}
		}

		[Fact]
		public void CancelEndsTheTaskAndSignalsItsTokenSource()
		{
			var cts = new CancellationTokenSource();
			var signalled = false;
			cts.Canceled += () => signalled = true;
			var completed = false;
			var task = new Task<int>(success => Request(success, cts, 5)) { Cancellation = cts };
			task.OnComplete(t => completed = true);

			// One step runs Request up to its yield; Cancel then ends the task before success
			// runs, so Result keeps its default of 0.
			task.MoveNext();
			task.Cancel();

			Assert.Equal(TaskStatus.Canceled, task.Status);
			Assert.True(task.IsDone);
			Assert.True(completed);
			Assert.True(signalled);
			Assert.False(task.MoveNext());
			Assert.Equal(0, task.Result);
		}

		[Fact]
		public void RoutineSeeingACancelledTokenFaultsWithOperationCanceled()
		{
			var cts = new CancellationTokenSource();
			var task = new Task<int>(success => Request(success, cts, 5)) { Cancellation = cts };

			task.MoveNext();
			// Here only the source is cancelled: the routine resumes, ThrowIfCancellationRequested
			// throws, and the task ends Faulted rather than Canceled.
			cts.Cancel();
			Run(task);

			Assert.Equal(TaskStatus.Faulted, task.Status);
			Assert.IsType<OperationCanceledException>(task.Error);
		}
	}
}
