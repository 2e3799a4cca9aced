/*
 * Plays a banner on a child container: it slides in from the right while opening vertically, glows
 * during a particle burst, then closes and slides out to the left before the caller's callback
 * runs. Reset puts the container back at x 700 with zero y scale and restores the starting tint
 * alpha, and Play does not do this itself. Move and scale tweens run on the container, while alpha
 * tweens run on this object.
 */
using UnityEngine;
using System;
using System.Collections;

public class BoxLotEffectBonusView : MonoBehaviour
{
	[SerializeField]
	GameObject container;
	[SerializeField]
	SimpleSprite text;
	[SerializeField]
	SimpleSprite background;
	[SerializeField]
	ParticleSystem particle;

    static Action bry;

	readonly Vector3 containerDefaultPosition = new Vector3(700.0f, 0.0f, 0.0f);
	readonly Vector3 containerDefaultScale = new Vector3(1.0f, 0.0f, 1.0f);
	/// <summary>
	/// Alpha 0.3 equals the first value Penetrate sends, because Penetrate halves its inputs (0.6 /
	/// 2).
	/// </summary>
	readonly Color defaultMaterialColor = new Color(0.5f, 0.5f, 0.5f, 0.3f);

	public void Reset()
	{
		text.gameObject.renderer.material.SetColor("_TintColor", defaultMaterialColor);
		background.gameObject.renderer.material.SetColor("_TintColor", defaultMaterialColor);
		container.gameObject.SetActive(false);
		container.gameObject.transform.localPosition = containerDefaultPosition;
		container.gameObject.transform.localScale = containerDefaultScale;
		particle.Stop();
	}
	
	/// <summary>
	/// Each stage starts in the previous move's completion callback; the scale tweens run alongside
	/// the moves with the same delay and time and have empty callbacks. Trace: after 0.5 s the
	/// banner opens and moves in over 0.3 s; alpha then climbs from 0.3 to 0.5 over 0.5 s. Alpha
	/// then drops back after 0.3 s, while the close and exit start after 0.8 s, and callback fires
	/// when the exit move ends.
	/// </summary>
	public void Play(System.Action callback)
	{
		iTween.Init(container.gameObject);
		container.gameObject.SetActive(true);

		ScaleTo(new Vector3(1.0f, 1.0f, 1.0f), iTween.EaseType.easeInExpo, 0.3f, 0.5f, () => {});
		MoveTo(new Vector3(0.0f, 0.0f, 0.0f), iTween.EaseType.easeInExpo, 0.3f, 0.5f, () => {
			particle.Play();
			Penetrate(0.6f, 1.0f, iTween.EaseType.easeOutExpo, 0.5f, 0.0f, () => {particle.Stop(); Penetrate(1.0f, 0.6f, iTween.EaseType.easeInExpo, 0.5f, 0.3f, () => {});
				ScaleTo(new Vector3(1.0f, 0.0f, 1.0f), iTween.EaseType.easeOutExpo, 0.3f, 0.8f, () => {});
            	MoveTo(new Vector3(-700.0f, 0.0f, 0.0f), iTween.EaseType.easeOutExpo, 0.3f, 0.8f, callback);
				
				
			});
		});
	}

	/// <summary>
	/// Inputs are halved before tweening, so 1.0 to 0.6 becomes 0.5 to 0.3. The tween runs on this
	/// object, so OnPenetrateUpdate here receives each value and applies it to both sprites.
	/// </summary>
	private void Penetrate(float fromAlpha, float toAlpha, iTween.EaseType easeType, float time, float delay, Action callback)
	{
		Hashtable iTweenParams = new Hashtable();
        iTweenParams.Add("delay", delay);
        iTweenParams.Add("from", fromAlpha/2.0f);
        iTweenParams.Add("to", toAlpha/2.0f);
        iTweenParams.Add("time", time);
        iTweenParams.Add("easetype", easeType);
        iTweenParams.Add("onupdate", "OnPenetrateUpdate");
        iTweenParams.Add("oncomplete", "OnPenetrate");
        iTweenParams.Add("oncompleteparams", callback);
        iTween.ValueTo(gameObject, iTweenParams);
	}

    private void OnPenetrateUpdate(float value)
    {
        text.gameObject.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, value));
		background.gameObject.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, value));
    }

    private void OnPenetrate(object callback)
    {
        (callback as Action)();
    }

    private void ScaleTo(Vector3 scale, iTween.EaseType easeType, float time, float delay, Action callback)
    {
		Hashtable iTweenParams = new Hashtable();
        iTweenParams.Add("scale", scale);
        iTweenParams.Add("delay", delay);
        iTweenParams.Add("time", time);
        iTweenParams.Add("islocal", true);
        iTweenParams.Add("oncomplete", "OnScaleTo");
        iTweenParams.Add("oncompleteparams", callback);
		// The tween target is the container, so the completion message is redirected to this
		// object, where OnScaleTo is defined.
		iTweenParams.Add("oncompletetarget", gameObject);
        iTweenParams.Add("easetype", easeType);
        iTween.ScaleTo(container, iTweenParams);
    }
    
    private void OnScaleTo(object callback)
    {
        (callback as Action)();
    }

    private void MoveTo(Vector3 dest, iTween.EaseType easeType, float time, float delay, Action callback)
    {
		Hashtable iTweenParams = new Hashtable();
        iTweenParams.Add("position", dest);
        iTweenParams.Add("delay", delay);
        iTweenParams.Add("time", time);
        iTweenParams.Add("islocal", true);
        iTweenParams.Add("oncomplete", "OnMoveTo");
        iTweenParams.Add("oncompleteparams", callback);
		iTweenParams.Add("oncompletetarget", gameObject);
        iTweenParams.Add("easetype", easeType);
        iTween.MoveTo(container, iTweenParams);
    }
    
    private void OnMoveTo(object callback)
    {
        (callback as Action)();
    }
}
