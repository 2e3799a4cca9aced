/*
 * Shows or hides a loading icon on this object's own PackedSprite. SetLoadStatus changes
 * visibility and remembers the state. The animation is started or stopped only after the object is
 * enabled: at the end of that frame OnFixedEnable reapplies visibility, and one frame-end later
 * SetLoadAnim plays or stops the sprite.
 */
using System.Collections;
using UnityEngine;
[RequireComponent(typeof(PackedSprite))]

public class LoadIconView : MonoBehaviour
{
	
	private void Awake()
	{
		this.loadingIcon = base.GetComponent<PackedSprite>();
		// Keeps the sprite from animating by itself, so only SetLoadAnim starts it.
		this.loadingIcon.playAnimOnStart = false;
	}

	
	public void SetLoadStatus(bool status)
	{
		if (status)
		{
			this.StartLoadIcon();
		}
		else
		{
			this.StopLoadIcon();
		}
	}

	
	protected virtual void OnEnable()
	{
		base.StartCoroutine(this.FixedEnable());
	}

	
	private IEnumerator FixedEnable()
	{
		yield return new WaitForEndOfFrame();
		this.OnFixedEnable();
		yield break;
	}

	
	protected virtual void OnFixedEnable()
	{
		if (this.loadingIcon != null)
		{
			Utility.SetActive(this.loadingIcon.gameObject, this.isLoading);
		}
		// Coroutines are started only while the object is active in the hierarchy.
		if (Utility.IsActiveInHierarchy(base.gameObject))
		{
			if (this.isLoading)
			{
				base.StartCoroutine(this.SetLoadAnim(true));
			}
			else
			{
				base.StartCoroutine(this.SetLoadAnim(false));
			}
		}
	}

	
	private void StartLoadIcon()
	{
		if (this.loadingIcon != null)
		{
			Utility.SetActive(this.loadingIcon.gameObject, true);
		}
		this.isLoading = true;
	}

	
	private void StopLoadIcon()
	{
		if (this.loadingIcon != null)
		{
			Utility.SetActive(this.loadingIcon.gameObject, false);
		}
		this.isLoading = false;
	}

	
	private IEnumerator SetLoadAnim(bool play)
	{
		if (this.loadingIcon == null)
		{
			yield break;
		}
		yield return new WaitForEndOfFrame();
		if (play)
		{
			this.loadingIcon.PlayAnim(0);
		}
		else
		{
			this.loadingIcon.StopAnim();
		}
		yield break;
	}

	
	private PackedSprite loadingIcon;
	
	private bool isLoading;
}
