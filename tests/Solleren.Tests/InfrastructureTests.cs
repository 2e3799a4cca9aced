using System;
using Solleren.TSS.Infrastructure;
using UnityEngine;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// The engine stand-in's objects are static state: tests that use it share this collection so
	/// that they do not run at the same time.
	/// </summary>
	[Collection("Engine stand-in")]
	public class InfrastructureTests
	{
		/// <summary>
		/// A behaviour that subscribes to a source's event and registers the unsubscription, as the
		/// game's views do.
		/// </summary>
		public class Listener : EventDrivenBehavior
		{
			public int Received;

			public void Listen(Source source)
			{
				source.Changed += OnChanged;
				AddDisposable(source, s => s.Changed -= OnChanged);
			}

			void OnChanged()
			{
				Received++;
			}
		}

		public class Source
		{
			public event Action Changed;

			public void Raise()
			{
				if (Changed != null)
				{
					Changed();
				}
			}
		}

		[Fact]
		public void DestroyedBehaviourReleasesWhatItHolds()
		{
			var source = new Source();
			var listener = new GameObject("listener").AddComponent<Listener>();
			listener.Listen(source);
			source.Raise();

			UnityEngine.Object.DestroyImmediate(listener.gameObject);
			source.Raise();

			Assert.Equal(1, listener.Received);
		}
	}
}
