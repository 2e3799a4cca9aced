/*
 * Shows one card thumbnail inside an icon slot, with a loading indicator while the image is
 * fetched. SetImage records the character id and starts an asynchronous thumbnail request. The
 * callback stores the texture and its UV rectangle, and then applies them through SetThumbIllust.
 * If the sprite is inactive when the texture arrives, buildFinish stays false. OnEnable then
 * reruns the build one frame later through the BuildImage coroutine.
 */
using System.Collections;
using UnityEngine;

using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class CardImageIconView : MonoBehaviour
{
    [SerializeField]
    private SimpleSprite illustSprite;
    [SerializeField]
    private LoadIconView loadIcon;
    [SerializeField]
    private Vector2 clipSize = Vector2.zero;

    public int? CharacterID { get; private set; }

    private Material cardTumbMaterial;
    private Texture cardTumbTexture;
    private Rect cardUvRect;
    private bool buildFinish = false;

    protected void OnEnable()
    {
        if (cardTumbTexture != null && !buildFinish)
        {
            StopCoroutine("BuildImage");
            StartCoroutine("BuildImage");
        }
    }

    public void SetImage(int? characterId)
    {
        CharacterID = characterId;
        // The sprite stays hidden until a texture for the current id has arrived. A null id only
        // clears the loading indicator.
        Utility.SetActive(illustSprite.gameObject, false);
        if (CharacterID.HasValue)
        {
            LoadCardIllust();
        }
        else
        {
            loadIcon.SetLoadStatus(false);
        }
    }

    private void LoadCardIllust()
    {
        if (!CharacterID.HasValue)
        {
            return;
        }
        // Clearing the texture first stops OnEnable from rebuilding with the previous card's image
        // while the new request is pending.
        cardTumbTexture = null;
        loadIcon.SetLoadStatus(true);

        if (cardTumbMaterial == null)
        {
            // The material is loaded once and kept for later requests.
            cardTumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
        }

        // The id is captured so the callback can tell whether it still matches the current
        // request.
        int requestedId = CharacterID.Value;
        var id = new CardThumbnailIndex(requestedId);
        GameModel.Current.AssetLoader.GetCardThumbnail(
            id.Number, 
            (tex) =>
            {
                // The first check drops the result if the component has been destroyed, since
                // Unity objects compare equal to null once destroyed. The second check drops stale
                // results: if SetImage(5) is followed by SetImage(7) and card 5's texture arrives
                // late, CharacterID is 7 and that texture is ignored.
                if (this != null && CharacterID == requestedId)
                {
                    Utility.SetActive(illustSprite.gameObject, true);
                    loadIcon.SetLoadStatus(false);
                    cardTumbTexture = tex;
                    cardUvRect = new Rect(id.U, id.V, id.Width, id.Height);

                    SetThumbIllust();
                }
            });
    }

    private void SetThumbIllust()
    {
        if (Utility.IsActiveInHierarchy(illustSprite.gameObject))
        {
            ClipThumbIllust(clipSize.x, clipSize.y);
            // Reading renderer.material gives this renderer its own material instance, so
            // assigning mainTexture does not change the shared loaded material.
            illustSprite.renderer.material = cardTumbMaterial;
            illustSprite.renderer.material.mainTexture = cardTumbTexture;
            illustSprite.SetUVs(cardUvRect);
            buildFinish = true;
        }
        else
        {
            // Marks the build as pending so the next OnEnable retries it.
            buildFinish = false;
        }
    }

    /// <summary>
    /// Builds the clip rectangle from three corners (top-left, top-right, bottom-left), centred on
    /// the sprite's world position. For example, width 100, height 80 at position (10, 5) gives
    /// corners (-40, 45), (60, 45) and (-40, -35).
    /// </summary>
    private void ClipThumbIllust(float width, float height)
    {
        float x = illustSprite.transform.position.x;
        float y = illustSprite.transform.position.y;
        Rect3D rect = new Rect3D(new Vector3(-(width / 2f - x), height / 2f + y), new Vector3(width / 2f + x, height / 2f + y), new Vector3(-(width / 2f - x), -(height / 2f) + y));
        illustSprite.ClippingRect = rect;
    }

    private IEnumerator BuildImage()
    {
        // Waiting until the end of the frame lets activation finish, so the hierarchy check in
        // SetThumbIllust can pass.
        yield return new WaitForEndOfFrame();
        SetThumbIllust();
    }
}
