/*
 * Displays a report-type icon by pointing the SimpleSprite on the same GameObject at one cell of a
 * single-row UV table. Start applies the serialized type, in the editor too because of
 * ExecuteInEditMode. The ReportType setter reapplies it, and Hide passes visibility through to the
 * sprite.
 */
using UnityEngine;

using Solleren.TSS.RPC;
using Solleren.TSS.Constant;



/// <summary>
/// 通信文種別アイコンUV描画用
/// AtlasにはReportIcon-8x1になるよう調整
/// Prefab名 ReportIcon
/// </summary>
[ExecuteInEditMode]
public class ReportIconSpriteView : MonoBehaviour
{
    /// <summary>
    /// This enum's order is the order of ReportIconUVs and need not match Constants.ReportType;
    /// SetIconUVs maps between the two by name.
    /// </summary>
    public enum ReportIconType
    {
        Attack,
        Defense,
        Etc,
        Alliance,
        Back,
        Win,
        Lose,
        Dungeon,
    }

    /// <summary>
    /// Each rect spans the full height. Most are eighth-width columns at multiples of 0.125, while
    /// the Win and Lose entries use their own offsets and widths.
    /// </summary>
    private readonly Rect[] ReportIconUVs = new Rect[] {
        new Rect(0.0f, 0.0f, 0.125f, 1.0f),
        new Rect(0.125f, 0.0f, 0.125f, 1.0f),
        new Rect(0.25f, 0.0f, 0.125f, 1.0f),
        new Rect(0.375f, 0.0f, 0.125f, 1.0f),
        new Rect(0.5f, 0.0f, 0.125f, 1.0f),
        new Rect(0.61f, 0.0f, 0.12f, 1.0f),
        new Rect(0.73f, 0.0f, 0.12f, 1.0f),
        new Rect(0.875f, 0.0f, 0.125f, 1.0f),
    };

		
    [SerializeField]
	private Constants.ReportType reportType = Constants.ReportType.Etc;
	
	
    public Constants.ReportType ReportType
    {
        get { return this.reportType; }
        set
        {
            this.reportType = value;
			SetIconUVs(this.reportType);
        }
    }
    
	
	void Awake () {
	
	}
	

	void Start () {
		SetIconUVs(this.ReportType);
	}
	
	
	void Update () {
	
	}
	
    public void Hide(bool isHide)
    {
        var icon = this.GetComponent<SimpleSprite>();
        icon.Hide(isHide);
    }
	
    /// <summary>
    /// A type without a case leaves the current UVs in place; a SimpleSprite component is required.
    /// </summary>
    private void SetIconUVs(Constants.ReportType type)
    {
        this.reportType = type;
        var icon = this.GetComponent<SimpleSprite>();
        switch (type)
        {
            case Constants.ReportType.Attack:
                icon.SetUVs(this.ReportIconUVs[(int)ReportIconType.Attack]);
                break;
            case Constants.ReportType.Defense:
                icon.SetUVs(this.ReportIconUVs[(int)ReportIconType.Defense]);
                break;
            case Constants.ReportType.Back:
                icon.SetUVs(this.ReportIconUVs[(int)ReportIconType.Back]);
                break;
            case Constants.ReportType.Etc:
                icon.SetUVs(this.ReportIconUVs[(int)ReportIconType.Etc]);
                break;
            case Constants.ReportType.Alliance:
                icon.SetUVs(this.ReportIconUVs[(int)ReportIconType.Alliance]);
                break;
            case Constants.ReportType.Win:
                icon.SetUVs(this.ReportIconUVs[(int)ReportIconType.Win]);
                break;
            case Constants.ReportType.Lose:
                icon.SetUVs(this.ReportIconUVs[(int)ReportIconType.Lose]);
                break;
            case Constants.ReportType.Dungeon:
                icon.SetUVs(this.ReportIconUVs[(int)ReportIconType.Dungeon]);
                break;
        }
    }
}
