/*
 * Slides one side's deck strip in and out with legacy Animation clips named for own or opponent
 * decks. isHidden makes each show or hide clip play only on a change of state. ResetPosition puts
 * the strip at its start x, -254 for own and 254 for opponent, while SetAnimationEndPosition snaps
 * it to x 0 without animating.
 */
using UnityEngine;

public class DuelReportDeckView : MonoBehaviour
{
    //省略している値は0
    private const float defaultPositionX = 254f;
    private const float animationEndPositionX = 0;

    [SerializeField]
    private bool isOwnDeck = true;

    private bool isHidden = true;


    public void StartShowingAnimation()
    {
        if (!isHidden) { return; }

        isHidden = false;

        string animationName = isOwnDeck ? "OwnDeckShowing" : "OpponentDeckShowing";
        this.animation.Play(animationName);
    }

    public void StartHidingAnimation()
    {
        if (isHidden) { return; }

        isHidden = true;

        string animationName = isOwnDeck ? "OwnDeckHiding" : "OpponentDeckHiding";
        this.animation.Play(animationName);
    }

    public void SetAnimationEndPosition()
    {
        this.transform.localPosition = new Vector3(0, 0, -0.1f);
    }

    public void ResetPosition()
    {
        float posX = isOwnDeck ? -defaultPositionX : defaultPositionX;
        this.transform.localPosition = new Vector3(posX, 0, -0.1f);
    }

    /// <summary>
    /// Stops any running clip and marks the deck hidden, so the next StartShowingAnimation plays
    /// again.
    /// </summary>
    public void Reset()
    {
        animation.Stop();

        isHidden = true;
        ResetPosition();
    }
}
