/*
 * Draws a radar chart of element values: SetData places an icon and a value label on a circle for
 * each display slot, then builds a fan-shaped mesh from the values. A base mesh is always built,
 * and a bonus mesh is built only when some slot has a bonus sum. Enabling the object or calling
 * EffectStart shrinks both chart sprites to zero, and Update grows them back to full size over 200
 * ms. The icons list holds the spawned icon and label objects, so each SetData call destroys the
 * previous set before creating new ones.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

public class ResistanceGraph : MonoBehaviour
{
    /// <summary>
    /// Start time of the grow-in effect; DateTime.MinValue means no effect is running, which makes
    /// Update return at once.
    /// </summary>
    private DateTime EnableTime = DateTime.MinValue;

    [SerializeField]
    private GameObject iconObject = null; // アイコン
    [SerializeField]
    private GameObject elementValuePrefab = null;   // 属性値
    /// <summary>
    /// Parent for spawned icons and labels, found in Awake as the child named Chart, so Awake must
    /// run before SetElementData.
    /// </summary>
    private GameObject chartObject = null; //表示位置調整用

    [SerializeField]
    private MeshFilter graphBaseMeshFilter = null; // 三角形メッシュ
    [SerializeField]
    private MeshFilter graphBonusMeshFilter = null; // 三角形メッシュ(着せ替え版)
    [SerializeField]
    private SimpleSprite baseSprite = null; // ベースアイコン
    [SerializeField]
    private SimpleSprite bonusSprite = null; // ベースアイコン(着せ替え版)

    [SerializeField]
    private GameObject advantageElementObject = null;
    /// <summary>
    /// These four references are filled in Awake from the children of the advantage and weak
    /// objects; SetData later changes only the icons' UVs.
    /// </summary>
    private SimpleSprite advantageIcon = null;
    private SpriteText advantageText = null;
    [SerializeField]
    private GameObject weakElementObject = null;
    private SimpleSprite weakIcon = null;
    private SpriteText weakText = null;

    // レーダーチャートのアイコン数は6角形となります
    private List<GameObject> icons = null; // チャートアイコン

    // 表示上の属性アイコンの並びと内部の属性の並びが違うので、調整用に使う
    private static readonly int[] ElementPositionTuneValues = {
      Element.Light.Index(),
      Element.Fire.Index(),
      Element.Water.Index(),
      Element.Dark.Index(),
      Element.Earth.Index(),
      Element.Wind.Index(),
    };

    // アイコンを回転する角度
    private const float startAngle = 90f;

    // 値の正規化倍率
    private const float scale = 0.73f;

    // アイコンの表示位置
    private const float iconPosition = 72f;

    // 属性値の表示位置
    private const float valueOffset = 20f;

    // 最大値
    private const int valueMax = 100;

    void Awake()
    {
        baseSprite.transform.localPosition += new Vector3(0 , 0 ,-1);

        // 表示位置調整用
        chartObject = transform.FindChild("Chart").gameObject;
        advantageIcon = advantageElementObject.GetComponentInChildren<SimpleSprite>();
        advantageText = advantageElementObject.GetComponentInChildren<SpriteText>();
        weakIcon = weakElementObject.GetComponentInChildren<SimpleSprite>();
        weakText = weakElementObject.GetComponentInChildren<SpriteText>();
        // These labels are fixed text, so they are set once here rather than on each SetData.
        advantageText.Text = TermDefinition.Instance.AdvantageElementLabel;
        weakText.Text = TermDefinition.Instance.WeakElementLabel;
    }

    void OnEnable()
    {
        EffectStart();
    }

    /// <summary>
    /// Restarts the grow-in effect: recording the time re-arms Update, and zero scale hides both
    /// charts until Update grows them.
    /// </summary>
    public void EffectStart()
    {
        EnableTime = DateTime.Now;
        // 一旦縮小しておく
        LocalScale(new Vector3(0.0f, 0.0f, 0.0f));
    }
    
    // エフェクト
    void Update()
    {
        if (EnableTime == DateTime.MinValue)
        {
            return;
        }

        var deltaTime = DateTime.Now - EnableTime;
        const int time = 200;
        // Uses only the Milliseconds component of the elapsed time; for example, 100 ms elapsed
        // gives a scale of 100 / 200 = 0.5 on every axis.
        if (deltaTime.Milliseconds < time)
        {
            var scale = deltaTime.Milliseconds / (float)time;
            LocalScale(new Vector3(scale, scale, scale));
        }
        else if (baseSprite.transform.localScale.x != 1.0f)
        {
            // Snaps to full size and clears EnableTime, so Update stops scaling until EffectStart
            // runs again.
            LocalScale(new Vector3(1.0f, 1.0f, 1.0f));
            EnableTime = DateTime.MinValue;
        }
    }

    // 線の長さ調整
    void LocalScale(Vector3 vec)
    {
        // The base and bonus charts always share one scale, so they animate together.
        baseSprite.transform.localScale = vec;
        bonusSprite.transform.localScale = vec;
    }

    /// <summary>
    /// アイコン配置
    /// </summary>
    public void SetData(Element element, IEnumerable<int?> baseStatus, IEnumerable<int?> status)
    {
        // アイコンデータ設置
        SetElementData(baseStatus, status);

        // 得意属性と苦手属性のセット
        var masterData = GameModel.Current.Master;
        // The advantage and weak elements come from master data for the given element, and their
        // Index picks UVs from the same table the chart icons use.
        advantageIcon.SetUVs(Constants.ElementIconUVs[masterData.GetAdvantageElement(element).Index()]);
        weakIcon.SetUVs(Constants.ElementIconUVs[masterData.GetWeakElement(element).Index()]);
    }

    /// <summary>
    /// Builds icons, labels and meshes for each display slot. The base list's count sets the slot
    /// count and must not exceed the six entries of ElementPositionTuneValues. Both lists are read
    /// by internal element index, while labels, baseStatuses and statuses are filled by display
    /// slot.
    /// </summary>
    void SetElementData(IEnumerable<int?> baseStatusList, IEnumerable<int?> bonusStatusList)
    {
        // レーダーチャートにボーナスステータスが１つでも存在していたらそっちを利用する。
        bool isBonus = false;
        var count = baseStatusList.Count();
        var baseStatuses = new int?[count];
        var statuses = new int?[count];

        int offset = 0;

        DeleteIcon();
        icons = new List<GameObject>();

        //    正三角形の各頂点とのなす角を求める
        float angle = 360 / count;

        // The angle above comes from integer division: 6 slots give 60 degrees and 5 slots give
        // 72.
        for (int index = 0; index < count; index++)
        {
            // Maps the display slot to the internal element index, so slot 0 (the top) shows
            // Light.
            int number = ElementPositionTuneValues[index];

            var statusValue = baseStatusList.ElementAt(number);
            var resistanceValue = bonusStatusList != null ? bonusStatusList.ElementAt(number) : null;
            // Sum of base and bonus capped at valueMax, or null when there is no bonus or either
            // value is null. For example, base 80 + bonus 30 = 110 becomes 100, and base 40 +
            // bonus 10 gives 50.
            var value = resistanceValue != null && resistanceValue + statusValue > valueMax ? valueMax : (resistanceValue != null && statusValue != null) ? resistanceValue + statusValue : null;

            Vector3 position;

            // インスタンスの生成
            var target = Instantiate(iconObject) as GameObject;
            icons.Add(target);

            var temp = target.GetComponent<SimpleSprite>();

            // 座標を取ってきて調整する
            position = Rotate2D(iconPosition, startAngle + angle * index);
            // Slot 0 sits at 90 degrees (the top) and later slots step counterclockwise by angle
            // at radius 72; the z depth is copied from the icon prefab.
            position.z = iconObject.transform.localPosition.z;
            target.layer = LayerMask.NameToLayer("GUI");
            target.transform.parent = chartObject.transform;
            target.transform.localPosition = position;
            // offset is always 0 here, so the UV index is the internal element index.
            temp.SetUVs(Constants.ElementIconUVs[offset + number]);

            var targetText = Instantiate(elementValuePrefab) as GameObject;
            icons.Add(targetText);
            targetText.transform.parent = chartObject.transform;
            // Labels go 20 units above icons in the upper half and 20 below in the lower half,
            // pulled 0.1 toward negative z; with 6 slots, the slots at 30, 90 and 150 degrees get
            // labels above.
            targetText.transform.localPosition = position + new Vector3(0.0f, position.y>0 ? valueOffset : -(valueOffset), -0.1f);
            var temp2 = targetText.GetComponentInChildren<SpriteText>();

            // The base mesh always uses the plain base value, even when the label shows the bonus
            // sum.
            baseStatuses[index] = statusValue;

            // 着せ替え属性値が存在するときはそっちを利用する
            if (value != null)
            {
                isBonus = true;
                temp2.Text = "[#AA14D0]" + value.Value; // 数が増えた場合は紫色に強調表示する。
                statuses[index] = value;
            }
            else
            {
                // With no bonus sum, statusValue must be non-null because .Value is read.
                temp2.Text = "[#24162A]" + statusValue.Value.ToString(); // 着せ替え属性値が存在しないときは通常色
                statuses[index] = statusValue;
            }
        }

        if (isBonus)
        {
            // 着せ替え属性値が存在するときはそちらを利用する
            bonusSprite.Hide(false);
            SetMesh(graphBonusMeshFilter, statuses);
        }
        else
        {
            // With no bonus in any slot, the bonus sprite is hidden, and its mesh is not rebuilt.
            bonusSprite.Hide(true);
        }

        SetMesh(graphBaseMeshFilter, baseStatuses);
    }

    /// <summary>
    /// Destroys every icon and label from the last SetElementData call, and does nothing when icons
    /// is still null.
    /// </summary>
    void DeleteIcon()
    {
        if (icons != null)
        {
            foreach (var icon in icons)
            {
                Destroy(icon);
            }
        }

        icons = null;
    }

    /// <summary>
    /// レーダーチャートのメッシュを作成する
    /// </summary>
    void SetMesh(MeshFilter meshFilter, IEnumerable<int?> status)
    {
        // A new Mesh replaces the shared one on every call, so the vertices and triangles are
        // built from scratch.
        meshFilter.sharedMesh = new Mesh();
        Mesh mesh = meshFilter.sharedMesh;

        //    正三角形の各頂点とのなす角を求める
        float angle = 360 / status.Count();

        List<Vector3> vertices = new List<Vector3>();
        List<int> triangles = new List<int>();

        int num = 1;
        // Vertex 0 is the centre; each status adds one rim vertex, so vertex num belongs to slot
        // num - 1 at the same angle as that slot's icon.
        vertices.Add(new Vector3(0, 0, 0));
        // 属性数分回る
        foreach (int? size in status)
        {
            int temp;
            // 属性値が入ってきていたら利用、入ってきていなかったら、演出用に数値を入れておく
            temp = size ?? 1;
            vertices.Add(Rotate2D(temp * scale, startAngle + angle * (num - 1)));
            // Fan triangles (0, num + 1, num) join each rim vertex to the next, wound clockwise
            // with y up, and the last triangle wraps back to vertex 1. With 6 values: (0,2,1),
            // (0,3,2) ... (0,6,5), (0,1,6).
            triangles.AddRange(
                num == status.Count()
                    ? new[] { 0, 1, num }
                    : new[] { 0, num + 1, num }
            );
            num++;
        }

        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles.ToArray();
    }

    /// <summary>
    /// ２次元回転
    /// </summary>
    Vector3 Rotate2D(float len, float angle)
    {
        // Converts degrees to radians, then polar to Cartesian in the xy-plane; for example, len
        // 72 at 90 degrees gives about (0, 72, 0).
        float theta = angle * Mathf.PI / 180;
        float x = Mathf.Cos(theta) * len;
        float y = Mathf.Sin(theta) * len;
        return new Vector3(x, y, 0);
    }
}
