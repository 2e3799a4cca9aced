/*
 * Plays a card's fade-in and fade-out clips on its Animation component and sets the card sprite's
 * tint alpha. PlayFadeOutCard disables the card button during the fade and stores a callback for
 * AnimationFinished to run. OnEnable enables the button again.
 */
using System;
using UnityEngine;

public class InitialCardAnimationView : MonoBehaviour
{
    private const string FadeOutAnimationName = "FadeOutInitialCard";
    private const string FadeInAnimationName = "FadeInInitialCard";

    private Action _completed;

    void OnEnable()
    {
        this.GetComponentInChildren<UIButton>().enabled = true;
    }

    public void PlayFadeOutCard(Action func)
    {
        var button = this.GetComponentInChildren<UIButton>();
        if (button != null) {
            button.enabled = false;
        }
        var anim = this.GetComponent<Animation>();
        anim.Play(FadeOutAnimationName);
        this._completed = func;
    }

    public void PlayFadeInCard()
    {
        var anim = this.GetComponent<Animation>();
        anim.Play(FadeInAnimationName);
    }

    public void SetMaterialAlpha(float alpha)
    {
        // The tint stays mid grey and only its alpha changes. An alpha of 0 hides the card until a
        // fade-in.
        this.GetComponentInChildren<SimpleSprite>().renderer.material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,alpha));
    }

    void AnimationFinished()
    {
        if(this._completed != null){
            this._completed();
        }
    }
}
