/*
 * Shapes and tints a map march arrow sprite. ChangeColor picks the sprite UVs by dispatch state.
 * SetPosition stretches, centres and rotates the arrow so that it spans two map points.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class ArrowObject : MonoBehaviour
{
    /// <summary>
    /// マーチ矢印の色を設定する
    /// </summary>
    /// <param name="dispatchState">判定に使用するマーチ情報</param>
    public void ChangeColor(QueueDispatchState dispatchState)
    {
        var sprite = base.GetComponent<UISlicedSprite>();

        // Any other state leaves the current UVs unchanged.
        switch (dispatchState)
        {
            case QueueDispatchState.Mine:
                sprite.SetUVs(MapArrowObject.blueArrowlUV);
                break;

            case QueueDispatchState.AllianceMember:
                sprite.SetUVs(MapArrowObject.greenArrowUV);
                break;

            case QueueDispatchState.Enemy:
                sprite.SetUVs(MapArrowObject.redArrowUV);
                break;
        }
    }

#region 計算
    /// <summary>
    /// 与えられた座標情報から、矢印の位置、向き、大きさを調整する
    /// </summary>
    /// <param name="startPos">開始座標</param>
    /// <param name="endPos">終了座標</param>
    public void SetPosition(Vector2 startPos, Vector2 endPos)
    {
        //座標の位置差を計算
        Vector2 distance = endPos - startPos;

        //サイズを指定
        UISlicedSprite slicedsprite = base.GetComponent<UISlicedSprite>();
        // The width is divided by the x scale so that the scaled arrow spans the full distance.
        // For example, a distance of 200 at scale 2 gives a width of 100.
        slicedsprite.SetSize(distance.magnitude / base.gameObject.transform.localScale.x, slicedsprite.height);

        //移動量を指定
        base.gameObject.transform.localPosition = new Vector3(startPos.x + distance.x / 2, startPos.y + distance.y / 2 + MapArrowObject.MapArrowObjectOffset, -30);

        //単位化するためのx方向への移動量を計算
        Vector2 unitVctor = distance.normalized;
        float cosTheta = unitVctor.x / unitVctor.magnitude;
        float rad = Mathf.Acos(cosTheta);

        //radian から degrees へ変換
        float degrees = rad * 180 / Mathf.PI;

        // Acos only yields 0 to 180 degrees, so a downward distance flips the sign. For example, a
        // distance of (0,-10) gives a cosine of 0, which is 90 degrees and then becomes -90.
        if (distance.y < 0)
        {
            degrees *= -1;
        }

        //回転量を指定
        base.gameObject.transform.eulerAngles = new Vector3(0, 0, degrees);
    }
#endregion
}
