using System.Collections;
using Solleren.IteratorTasks;
using UnityEngine;

/// <summary>
/// Helpers for the playback effects: animation speed, clips as tasks, and the particle systems
/// under an object.
/// </summary>
public static class AnimationUtility
{
	/// <summary>
	/// Sets the speed of every clip of the animation.
	/// </summary>
	public static void SetSpeedTo(Animation animation, float speed)
	{
		foreach (AnimationState state in animation)
		{
			state.speed = speed;
		}
	}

	/// <summary>
	/// A task that plays the clip and ends when it has stopped playing.
	/// </summary>
	public static Task CreateAnimationTask(Animation animation, string clipName)
	{
		return new Task(() => PlayAnimation(animation, clipName));
	}

	/// <summary>
	/// A task that waits the given seconds, then plays the clip and ends when it has stopped playing.
	/// </summary>
	public static Task CreateAnimationTask(Animation animation, string clipName, float delay)
	{
		return new Task(() => PlayAnimation(animation, clipName, delay));
	}

	/// <summary>
	/// Sets the playback speed of every particle system in the object and its children.
	/// </summary>
	public static void SetSpeedToParticlesIn(GameObject go, float speed)
	{
		foreach (var particles in go.GetComponentsInChildren<ParticleSystem>(true))
		{
			particles.playbackSpeed = speed;
		}
	}

	/// <summary>
	/// Plays every particle system in the object and its children.
	/// </summary>
	public static void PlayParticlesIn(GameObject go)
	{
		foreach (var particles in go.GetComponentsInChildren<ParticleSystem>(true))
		{
			particles.Play();
		}
	}

	/// <summary>
	/// Stops every particle system in the object and its children and clears its particles.
	/// </summary>
	public static void ResetParticlesIn(GameObject go)
	{
		foreach (var particles in go.GetComponentsInChildren<ParticleSystem>(true))
		{
			particles.Stop();
			particles.Clear();
		}
	}

	private static IEnumerator PlayAnimation(Animation animation, string clipName, float delay)
	{
		yield return new WaitForSeconds(delay);
		var playing = PlayAnimation(animation, clipName);
		while (playing.MoveNext())
		{
			yield return playing.Current;
		}
	}

	private static IEnumerator PlayAnimation(Animation animation, string clipName)
	{
		animation.Play(clipName);
		while (animation.IsPlaying(clipName))
		{
			yield return null;
		}
	}
}
