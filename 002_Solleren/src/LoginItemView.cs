/*
 * Displays one login bonus item: an icon picked from a sprite sheet by image id, the item count as
 * text, and optional enlarged or greyed-out states. Components are fetched in Awake, so SetData
 * and the other calls need Awake to have run.
 */
using Solleren.Extensions;
using Solleren.TSS.RPC;
using UnityEngine;

public class LoginItemView : MonoBehaviour
{
    private SimpleSprite sprite;
    private SpriteText countTxt;
    
    private void Awake()
    {
        sprite = GetComponent<SimpleSprite>();
        countTxt = GetComponentInChildren<SpriteText>();
    }
    
    public void SetData(LoginBonusItem bonus)
    {
        SetTexture(bonus.ImageId);
        countTxt.Text = bonus.ItemCount.ToString();
    }
    
    public void DoubleSize()
    {
        // Each call scales by 1.5 on each side, so repeated calls compound: 100x100 becomes
        // 150x150, then 225x225.
        sprite.SetSize(sprite.width * 1.5f, sprite.height * 1.5f);
    }
    
    public void AlreadyObtained()
    {
        sprite.SetColor(Color.grey);
    }
    
    private void SetTexture(int id)
    {
        // Each image type maps to a lower-left pixel corner in 256-pixel steps, four per row
        // across two rows. An id that matches no case leaves the sprite's current region
        // unchanged.
        switch ((LoginBonusItem.ImageType)id)
        {
            case LoginBonusItem.ImageType.Unknown:
                sprite.SetLowerLeftPixel(0, 256);
                break;
            case LoginBonusItem.ImageType.Gold:
                sprite.SetLowerLeftPixel(256, 256);
                break;
            case LoginBonusItem.ImageType.Mana:
                sprite.SetLowerLeftPixel(512, 256);
                break;
            case LoginBonusItem.ImageType.Crystal:
                sprite.SetLowerLeftPixel(768, 256);
                break;
            case LoginBonusItem.ImageType.GachaTicket:
                sprite.SetLowerLeftPixel(0, 512);
                break;
            case LoginBonusItem.ImageType.FP:
                sprite.SetLowerLeftPixel(256, 512);
                break;
            case LoginBonusItem.ImageType.PP:
                sprite.SetLowerLeftPixel(512, 512);
                break;
            case LoginBonusItem.ImageType.Medal:
                sprite.SetLowerLeftPixel(768, 512);
                break;
        }
    }
}
