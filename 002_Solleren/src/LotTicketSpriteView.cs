/*
 * Sets this object's SimpleSprite to the icon for a ticket type, using a table of pixel rectangles
 * indexed by a local icon enum. Start applies the type set in the inspector, and it also runs in
 * the editor. Setting Type applies the new type at once.
 */
using Solleren.TSS.Constant;
using UnityEngine;

[ExecuteInEditMode]
public class LotTicketSpriteView : MonoBehaviour
{
    /// <summary>
    /// The order of these values is the index into TicketIconUVs, so a new value needs a rectangle
    /// at the same position.
    /// </summary>
    public enum TicketIconType
    {
        Gold,       //ゴールド
        ReamGold,   //レアゴールド
        Champion,   //チャンピオンチケット
        Hero,       //ヒーローチケット
        Knight,     //ナイトチケット
        Goddess,    //女神チケット
    }
    
    [SerializeField]
    private Constants.TicketType ticketType;

    /// <summary>
    /// Pixel rectangles in the sprite texture, one per TicketIconType in the same order. Each is 32
    /// wide and 17 high, starting at y 15.
    /// </summary>
    private static readonly Rect[] TicketIconUVs =
    {
        new Rect( 0f, 15f, 32f, 17f ),
        new Rect(32f, 15f, 32f, 17f ),
        new Rect(64f, 15f, 32f, 17f ),
        new Rect(98f, 15f, 32f, 17f ),
        new Rect(128f, 15f, 32f, 17f),
        new Rect(160f, 15f, 32f, 17f),
    };

    public Constants.TicketType Type
    {
        get { return ticketType; }
        set
        {
            ticketType = value;
            SetType(ticketType);
        }
    }

    private void Awake()
    {
    }

    private void Start()
    {
        SetType(Type);
    }

    private void SetType(Constants.TicketType type)
    {
        ticketType = type;

        SimpleSprite sprite = GetComponent<SimpleSprite>();
        // Each ticket type is cast to the matching icon index; for example, Hero uses index 3. A
        // type with no case leaves the sprite's UVs as they were.
        switch (type)
        {
            case Constants.TicketType.Gold:
                sprite.SetUVsFromPixelCoords(TicketIconUVs[(int) TicketIconType.Gold]);
                break;
            case Constants.TicketType.ReamGold:
                sprite.SetUVsFromPixelCoords(TicketIconUVs[(int) TicketIconType.ReamGold]);
                break;
            case Constants.TicketType.Champion:
                sprite.SetUVsFromPixelCoords(TicketIconUVs[(int) TicketIconType.Champion]);
                break;
            case Constants.TicketType.Hero:
                sprite.SetUVsFromPixelCoords(TicketIconUVs[(int) TicketIconType.Hero]);
                break;
            case Constants.TicketType.Knight:
                sprite.SetUVsFromPixelCoords(TicketIconUVs[(int) TicketIconType.Knight]);
                break;
            case Constants.TicketType.Goddess:
                sprite.SetUVsFromPixelCoords(TicketIconUVs[(int) TicketIconType.Goddess]);
                break;
        }
    }
}
