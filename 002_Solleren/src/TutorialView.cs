/*
 * Displays one tutorial guide at a given position, choosing one of four visuals (arrow, plain
 * balloon, goddess balloon or finger) by TutorialType. Every public Show routes into the private
 * Show. That method hides all visuals, enables the chosen one and sizes it from the Tutorial's
 * Size or a per-type default, sets its text, and optionally moves direct children to the
 * Tutorial's layer. It then places the object and can start a coroutine supplied by the caller to
 * animate it. Hide ends the guide by destroying the whole GameObject.
 */
using UnityEngine;
using System;
using System.Collections;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Models;

public class TutorialView : MonoBehaviour {
    [SerializeField] private SimpleSprite arrow;
    [SerializeField] private UISlicedSprite balloon;
    /// <summary>
    /// Prefabs: the goddess and finger visuals are cloned from them on first use, while arrow and
    /// balloon already live under this object.
    /// </summary>
    [SerializeField] private GameObject goddessBalloon, finger;

    /// <summary>
    /// Cached clones, parented to this object so that Hide's Destroy removes them as well; later
    /// Show calls reuse them.
    /// </summary>
    private GameObject _goddessBalloon = null, _finger = null;
    /// <summary>
    /// Used when no size is given; the goddess default is applied to the inner "Balloon" sprite,
    /// not to the whole object.
    /// </summary>
    private Vector2 ArrowDefaultSize = new Vector2(44.0f, 44.0f), 
        BalloonDefaultSize = new Vector2(228.0f, 46.0f), 
        GoddessBalloonDefaultSize = new Vector2(348.0f, 46.0f);

    private void Awake() {
        name = "TutorialGuide";
    }

    #region Public Methods
    /// <summary>
    /// Keeps the default size for the type and leaves the children's layers as they are.
    /// </summary>
    public void Show(TutorialType guideType, string guideText, Vector3 pos)
    {
        Show(guideType, null, null, guideText, pos, null);
    }

    public void Show(Tutorial tutorial, Vector3 pos)
    {
        Show(tutorial.Type, tutorial.Size, tutorial.Layer, tutorial.Text, pos, null);
    }

    public void Show(Tutorial tutorial, Vector3 pos, Func<GameObject, IEnumerator> moveFunc)
    {
        Show(tutorial.Type, tutorial.Size, tutorial.Layer, tutorial.Text, pos, moveFunc);
    }

    private void Show(TutorialType guideType, Vector2? guideSize, TutorialLayerName? guideLayer, string guideText, Vector3 pos, Func<GameObject, IEnumerator> moveFunc)
    {        
        // Hides every visual first so only the one chosen below stays active, even when
        // consecutive calls switch from one type to another.
        Utility.SetActiveRecursively(arrow.gameObject, false);
        Utility.SetActiveRecursively(balloon.gameObject, false);
        if (_goddessBalloon) Utility.SetActiveRecursively(_goddessBalloon, false);
        if (_finger) Utility.SetActiveRecursively(_finger, false);

        switch (guideType)
        {
            case TutorialType.Arrow:
                Utility.SetActiveRecursively(arrow.gameObject, true);
                if (guideSize != null)
                    arrow.SetSize(guideSize.Value.x, guideSize.Value.y);
                else
                    arrow.SetSize(ArrowDefaultSize.x, ArrowDefaultSize.y);

                arrow.animation.Play();
            break;

            case TutorialType.Balloon: 
                Utility.SetActiveRecursively(balloon.gameObject, true);

                if (guideSize != null)
                {
                    balloon.width = guideSize.Value.x;
                    balloon.height = guideSize.Value.y;
                }
                else
                {
                    balloon.width = BalloonDefaultSize.x;
                    balloon.height = BalloonDefaultSize.y;
                }

                if (!string.IsNullOrEmpty(guideText))
                    balloon.GetComponentInChildren<SpriteText>().Text = "[#24162A]" + guideText;
            break;

            case TutorialType.Goddess:
                if (_goddessBalloon == null)
                {
                    _goddessBalloon = Instantiate(goddessBalloon) as GameObject;
                    _goddessBalloon.transform.parent = transform;
                    _goddessBalloon.transform.localPosition = new Vector3(0, 0, 0);
                }

                Utility.SetActiveRecursively(_goddessBalloon, true);

                // Requires the goddess prefab to have a child named "Balloon" carrying a
                // UISlicedSprite; only that sprite is resized.
                UISlicedSprite bpanel = _goddessBalloon.transform.FindChild("Balloon").GetComponent<UISlicedSprite>();
                if (guideSize != null)
                    bpanel.SetSize(guideSize.Value.x, guideSize.Value.y);
                else
                    bpanel.SetSize(GoddessBalloonDefaultSize.x, GoddessBalloonDefaultSize.y);

                if (!string.IsNullOrEmpty(guideText))
                    _goddessBalloon.GetComponent<GoddessBalloonView>().SetTutorial(guideText);
            break;

            case TutorialType.Finger:
                if (_finger == null)
                {
                    _finger = Instantiate(finger) as GameObject;
                    _finger.transform.parent = transform;
                    _finger.transform.localPosition = new Vector3(0, 0, 0);
                }

                Utility.SetActiveRecursively(_finger, true);
            break;
        }

        // A null layer, as from the text-only Show, leaves the children on their current layers.
        if (guideLayer != null)
            SetGuideLayers(guideLayer.Value);

		// GUICamera is preferred, with MainCamera as fallback; one of them must exist whenever
		// pos.z is 0, or the depth line below throws.
		GameObject cObj = GameObject.Find("GUICamera");
		if (cObj == null) {
	        cObj = GameObject.Find("MainCamera");
		}
        float camDtZ = 0;
        // A pos.z of exactly 0 means "take depth from the camera": with the camera at z = -10 the
        // guide goes to z = 20. Any non-zero z is used as given, so a target really at z 0 cannot
        // be kept there.
        if (pos.z == 0)
            camDtZ = cObj.transform.position.z + 30.0f;
        else
            camDtZ = pos.z;
        transform.position = new Vector3(pos.x, pos.y, camDtZ);

        if (moveFunc != null)
        {
            // Stops a motion coroutine left by an earlier Show so two never drive the object at
            // once; a call without moveFunc lets an earlier one keep running.
            StopAllCoroutines();
            StartCoroutine(moveFunc(gameObject));
        }
    }
    #endregion

    #region Coroutine
    IEnumerator Move()
    {
        var isTouch = false;
        var isHide = true;
        var dPerX = 1.0f;            

        var outPos = 180.0f - balloon.transform.position.y;
        var ps = balloon.transform.localPosition;
        ps.y = outPos;
        balloon.transform.localPosition = ps;

        while (true)
        {
            isTouch = IsTouch();
            if (isTouch == isHide)
            {
                yield return null;
                continue;
            }

            isHide = isTouch;
            
            while (true)
            {
                var isMoveEnd = false;
                var p = balloon.transform.localPosition;
                dPerX += isTouch ? 0.1f : -0.1f;
                if (dPerX > 1.0f || dPerX < 0.0f)
                {
                    if (dPerX > 1.0f)
                        dPerX = 1.0f;
                    else
                        dPerX = 0.0f;

                    isMoveEnd = true;
                }

                p.y = (float)Math.Sin(Math.PI * dPerX * 90 / 180) * outPos;
                balloon.transform.localPosition = p;

                if (isMoveEnd)
                {
                    yield return new WaitForSeconds(isHide ? 2.0f : 0.0f);
                    break;
                }

                yield return null;
            }
        }
    }
    #endregion

    private bool IsTouch()
    {
        var ret = false;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            ret = (Input.touchCount > 0) ? true : false;
        else
            ret = Input.GetMouseButton(0) ? true : false;
        return ret;
    }

    private void SetGuideLayers(TutorialLayerName layer)
    {
        // Iterating a Transform visits only direct children, so deeper descendants keep their
        // layer.
        foreach (Transform child in transform)
        {
            child.gameObject.layer = LayerMask.NameToLayer(layer.ToString());
        }
    }

    /// <summary>
    /// Stops the arrow animation if the arrow is active, then destroys the whole guide including
    /// the cached clones; this instance cannot be shown again afterwards.
    /// </summary>
    public void Hide()
    {
        if (Utility.IsActive(arrow.gameObject))
            arrow.animation.Stop();

        Destroy(gameObject);
    }
}
