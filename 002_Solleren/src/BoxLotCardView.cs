/*
 * Drives one lot card on screen. SetData picks the front face by lot type, puts the back face on
 * the reverse sprite, and hides the shine overlay. iTween then animates moves, flips, shine and
 * fade. Each animated method builds a Hashtable of iTween arguments and names a private handler as
 * the completion message, passing the caller's Action as its parameter so the handler can invoke
 * it. FadeOut is built on Shine: the overlay rises first and then fades down.
 */
using UnityEngine;
using System.Collections;
using System;

public class BoxLotCardView : MonoBehaviour {
	[SerializeField]
	SimpleSprite frontImage;
	[SerializeField]
	SimpleSprite reverseImage;
	[SerializeField]
	SimpleSprite shiningImage;

	/// <summary>
	/// The four regions share y, width and height, and each x is the previous x plus the width, so
	/// they form adjacent strips in one row of the sprite sheet.
	/// </summary>
	Rect superRareCardUV = new Rect(0f, 1654.0f / 2048.0f, 0.23828125f, 0.19238281f);
	Rect rareCardUV = new Rect(0.23828125f, 1654.0f / 2048.0f, 0.23828125f, 0.19238281f);
	Rect normalRareCardUV = new Rect(0.4765625f, 1654.0f / 2048.0f, 0.23828125f, 0.19238281f);
	Rect reverseCardUV = new Rect(0.71484375f, 1654.0f / 2048.0f, 0.23828125f, 0.19238281f);
    public bool IsReversed { get; private set;}
	public bool WillBeRemove { get; private set; }
	
    /// <summary>
    /// Reverse has the implicit value 0, while the other members carry the integer lot type values
    /// that SetData casts directly; for example, 120 selects Rare.
    /// </summary>
    public enum ImageType{
		Reverse,
        Normal = 110,
		Rare = 120,
		SuperRare = 130,
	}

	/// <summary>
	/// A lot type other than 0, 110, 120 or 130 matches no case in ChangeImage, so the front keeps
	/// its previous UVs; a lot type of 0 puts the back face on the front as well.
	/// </summary>
	public void SetData(int lotBoxType, bool removeFlag)
	{
		WillBeRemove = removeFlag;
		ChangeFrontImage((ImageType)lotBoxType);
		ChangeReverseImage(ImageType.Reverse);
		frontImage.gameObject.SetActive(true);
		reverseImage.gameObject.SetActive(true);
		shiningImage.gameObject.SetActive(false);
	}

	public void ChangeFrontImage(ImageType rarity)
	{
		ChangeImage(frontImage, rarity);
	}

    public void ChangeReverseImage(ImageType rarity)
	{
		ChangeImage(reverseImage, rarity);
	}

	void ChangeImage(SimpleSprite image, ImageType rarity)
	{
		switch (rarity)
		{
		case ImageType.Normal:
			image.SetUVs(normalRareCardUV);
			break;
		case ImageType.Rare:
			image.SetUVs(rareCardUV);
			break;
        case ImageType.SuperRare:
			image.SetUVs(superRareCardUV);
			break;
		case ImageType.Reverse:
			image.SetUVs(reverseCardUV);
			break;
		}
	}

    /// <summary>
    /// Follows the points of the path instead of moving straight to one point. Delay is sent only
    /// when it is positive, while the single-point overload always sends it.
    /// </summary>
    public void MoveTo(Vector3[] path, iTween.EaseType easeType, float time, float delay, Action callback)
    {
		var iTweenParams = new Hashtable();
		iTweenParams.Add("path", path);
		iTweenParams.Add("movetopath", false);
		if(delay > 0.0f) iTweenParams.Add("delay", delay);
		
		MoveTo(iTweenParams, easeType, time, callback);
    }
	
	public void MoveTo(Vector3 dest, iTween.EaseType easeType, float time, float delay, Action callback)
	{
		var iTweenParams = new Hashtable();
		iTweenParams.Add("position", dest);
		iTweenParams.Add("delay", delay);
		MoveTo(iTweenParams, easeType, time, callback);
	}

    /// <summary>
    /// Shared tail of both public overloads. The completion message goes to this object, where
    /// OnMoveTo invokes the callback directly, so the callback must not be null.
    /// </summary>
    private void MoveTo(Hashtable iTweenParams, iTween.EaseType easeType, float time, Action callback)
    {
		iTweenParams.Add("time", time);
        iTweenParams.Add("islocal", true);
        iTweenParams.Add("oncomplete", "OnMoveTo");
        iTweenParams.Add("oncompleteparams", callback);
        iTweenParams.Add("easetype", easeType);
		
        iTween.MoveTo(gameObject, iTweenParams);
    }

    private void OnMoveTo(object callback)
    {
        (callback as Action)();
    }
	
	public void Reverse(bool reverse)
	{
		IsReversed = reverse;
		if (IsReversed) {
			// Sets the local y Euler angle to -180 or 0, keeping the x and z angles.
			transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x,-180.0f,transform.localEulerAngles.z);
		} else {
			transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x,0.0f,transform.localEulerAngles.z);
		}
	}

    /// <summary>
    /// Adds -180 degrees to the local y angle instead of setting an absolute angle, so running it
    /// on a card already at -180 ends at -360. IsReversed flips only in OnReverse, after the
    /// rotation finishes.
    /// </summary>
    public void Reverse(iTween.EaseType easeType, float time, float delay, Action callback)
    {
        var iTweenParams = new Hashtable();
        if (delay > 0f)
            iTweenParams.Add("delay", delay);

        iTweenParams.Add("time", time);
        iTweenParams.Add("easetype", easeType);
        iTweenParams.Add("y", -180f);
        iTweenParams.Add("islocal", true);
        iTweenParams.Add("oncomplete", "OnReverse");
        iTweenParams.Add("oncompleteparams", callback);

        iTween.RotateAdd(gameObject, iTweenParams);
    }

    private void OnReverse(object callback)
    {
        IsReversed = !IsReversed;
        (callback as Action)();
    }

    /// <summary>
    /// The overlay is shown at alpha 0 first; ValueTo then feeds values from 0 to 0.5 into
    /// OnShineUpdate, which writes each one as the tint alpha.
    /// </summary>
    public void Shine(iTween.EaseType easeType, float time, float delay, Action callback)
    {
		shiningImage.gameObject.SetActive(true);
		shiningImage.gameObject.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.0f));
        
        Hashtable iTweenParams = new Hashtable();
        if(delay > 0.0f) iTweenParams.Add("delay", delay);        
        iTweenParams.Add("from", 0.0f);
        iTweenParams.Add("to", 0.5f);
        iTweenParams.Add("time", time);
        iTweenParams.Add("easetype", easeType);
        iTweenParams.Add("onupdate", "OnShineUpdate");
        iTweenParams.Add("oncomplete", "OnShine");
        iTweenParams.Add("oncompleteparams", callback);
        iTween.ValueTo(gameObject, iTweenParams);
    }

	private void OnShineUpdate(float value)
	{
		shiningImage.gameObject.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, value));
	}
	
    private void OnShine(object callback)
    {
        (callback as Action)();
    }

    /// <summary>
    /// Splits time in half. With time 1.0, the shine rises over 0.5 s after the delay. Then both
    /// faces are hidden and the overlay alpha falls from 0.5 to 0 over another 0.5 s with no delay.
    /// OnFadeOut then deactivates the whole card and runs the callback.
    /// </summary>
    public void FadeOut(iTween.EaseType easeType, float time, float delay, Action callback)
    {
        Shine(easeType, time / 2.0f, delay, () => { 
            
            frontImage.gameObject.SetActive(false);
			reverseImage.gameObject.SetActive(false);
			
	        Hashtable iTweenParams = new Hashtable();
	        iTweenParams.Add("from", 0.5f);
			iTweenParams.Add("to", 0.0f);
			iTweenParams.Add("time", time / 2.0f);
	        iTweenParams.Add("easetype", easeType);
	        iTweenParams.Add("onupdate", "OnFadeOutUpdate");
	        iTweenParams.Add("oncomplete", "OnFadeOut");
			iTweenParams.Add("oncompleteparams", callback);
	        iTween.ValueTo(gameObject, iTweenParams);
        });
    }

    private void OnFadeOutUpdate(float value)
    {
        shiningImage.gameObject.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, value));
    }
    
    private void OnFadeOut(object callback)
    {
        gameObject.SetActive(false);
		(callback as Action)();
    }
}
