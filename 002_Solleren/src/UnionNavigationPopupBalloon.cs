/*
 * Shows a message balloon offset from a given point and hides it on request; showing the
 * recommended-materials button switches the balloon to its taller size and lowers its tip.
 */
using UnityEngine;

public class UnionNavigationPopupBalloon : MonoBehaviour {
    [SerializeField] private UISlicedSprite balloon;
    [SerializeField] private SimpleSprite balloonTip;
    [SerializeField] private SpriteText message;
    [SerializeField] public UIButton recommendedMaterialsButton;

    readonly Vector3 positionOffset = new Vector3(68f, 28f, -1f);
    readonly Vector2 balloonNormalSize = new Vector2(94f, 36f);
    readonly Vector2 balloonLargeSize = new Vector2(94f, 64.5f);
    readonly Vector3 balloonTipNormalPosition = new Vector3(-29f, -14.5f, -0.01f);
    readonly Vector3 balloonTipLargePosition = new Vector3(-29f, -43f, -0.01f);

    void Start() {
        recommendedMaterialsButton.Text = TermDefinition.Instance.RecommendedMaterials;
    }

    /// <summary>
    /// Example: basePosition (10, 0, 0) places the balloon at (78, 28, -1), since positionOffset is
    /// added to it.
    /// </summary>
    public void Show(string message, Vector3 basePosition, bool enabledRecommendedMaterials) {
        this.message.Text = message;
        transform.localPosition = basePosition + positionOffset;
        Utility.SetActiveSelf(gameObject, true);
        Utility.SetActiveSelf(recommendedMaterialsButton.gameObject, enabledRecommendedMaterials);
        // The large balloon is 28.5 taller (64.5 against 36), and the tip moves down by the same
        // 28.5 (-43 against -14.5).
        if (enabledRecommendedMaterials) {
            balloon.SetSize(balloonLargeSize.x, balloonLargeSize.y);
            balloonTip.transform.localPosition = balloonTipLargePosition;
        }
        else {
            balloon.SetSize(balloonNormalSize.x, balloonNormalSize.y);
            balloonTip.transform.localPosition = balloonTipNormalPosition;
        }
    }

    public void Hide() {
        Utility.SetActiveSelf(gameObject, false);
    }
}
