/*
 * Plays a banner animation that announces a war tactic, one request at a time. Callers add
 * requests with AddAnimationQueue. Whenever no animation is running, Update takes the most
 * recently added request and loads that tactic's texture bundle asynchronously. When the texture
 * arrives, the code shows the container, sets the name sprite from that texture and tints the
 * background by tactic type. isAnimating stays true from PlayAnimation until OnEndAnimation hides
 * the container, so other requests wait in the list until then.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class WarTacticsEffectView : MonoBehaviour
{
    /// <summary>
    /// One pending request: which tactic to announce, and whether to end the loading indicator once
    /// its texture arrives.
    /// </summary>
    public struct AnimationQueue
    {
        public WarTacticsMaster master;
        public bool hideIndicator;

        public AnimationQueue( WarTacticsMaster master, bool hideIndicator )
        {
            this.master = master;
            this.hideIndicator = hideIndicator;
        }
    }

    const string assetBundleNamePrefix = "WarTactics";

    [SerializeField]
    SimpleSprite tacticsName;
    [SerializeField]
    GameObject container;
    [SerializeField]
    SimpleSprite background;
    [SerializeField]
    List< SimpleSprite > effectSprites = new List< SimpleSprite >();

    bool isAnimating;
    /// <summary>
    /// Used as a stack: Update removes items from the end, so later requests play before earlier
    /// ones that are still waiting.
    /// </summary>
    List< AnimationQueue > queueStack = new List< AnimationQueue >();

    /// <summary>
    /// Width and height, in UV units, of one tactic-name row; the rows are stacked vertically in
    /// the texture.
    /// </summary>
    readonly Vector2 tacticsNameSpriteSize = new Vector2( 1f, 0.099609375f );
        
    readonly Color permanenceEffectColor = new Color( 120f / 255f, 68f / 255f, 154f / 255f, 255f / 255f );
    readonly Color immediatelyEffectColor = new Color( 57f / 255f, 115f / 255f, 89f / 255f, 255f / 255f );

    /// <summary>
    /// Both strips share y, width and height and differ only in x, so they select side-by-side
    /// regions of a 256-pixel texture.
    /// </summary>
    readonly Rect permanenceBackgroundUV = new Rect( .5f / 256f, 103f / 256f, 6.5f / 256f, 77.5f / 256f );
    readonly Rect immediatelyBackgroundUV = new Rect( 9f / 256f, 103f / 256f, 6.5f / 256f, 77.5f / 256f );


    public WarTacticsEffectView()
    {
    }

    public void AddAnimationQueue( WarTacticsMaster master, bool hideIndicator )
    {
        var value = new AnimationQueue( master, hideIndicator );
        queueStack.Add( value );
    }

    void Update()
    {
        if ( queueStack.Count > 0 && !isAnimating )
        {
            var index = queueStack.Count - 1;
            var item = queueStack[ index ];
            queueStack.RemoveAt( index );

            PlayAnimation( item );
        }
    }

    void PlayAnimation( AnimationQueue queue )
    {
        // Set before the asynchronous load so that Update cannot start a second animation while
        // the texture is pending.
        isAnimating = true;

        var assetBundleName = GetAssetBundleName( queue.master.TacticsKind );
        GameModel.Current.AssetLoader.GetTexture( assetBundleName, texture =>
        {
            // インジケーター解除。
            if ( queue.hideIndicator )
            {
                GameModel.Current.IndicatorController.EndIndicator();
            }

            // オブジェクト破棄済み。
            if ( this == null )
            {
                // The indicator is ended before this check, so it is cleared even if the view was
                // destroyed during loading; Unity's == reports destroyed objects as null.
                return;
            }

            Utility.SetActiveRecursively( container, true );

            // 戦術名のテクスチャと座標を指定する。
            SetTacticsNameTextureAndUV( texture, queue.master.TacticsKind );

            // 効果の背景を変更。
            ChangeBackground( ( WarMapModel.WarTacticsType )queue.master.Type );

            // Plays the default clip of the Animation component on this object.
            GetComponent<Animation>().Play();
        } );
    }

    void OnEndAnimation()
    {
        Utility.SetActiveRecursively( container, false );
        // Clearing this flag lets the next Update take another request.
        isAnimating = false;
    }

    string GetAssetBundleName( int tacticsKind )
    {
        // Ten tactics share one bundle: kinds 1 to 10 give "WarTactics01", 15 gives "WarTactics02".
        // Integer division already floors, so FloorToInt changes nothing.
        var seq = Mathf.FloorToInt( ( tacticsKind - 1 ) / 10 ) + 1;
        return assetBundleNamePrefix + seq.ToString( "d2" );
    }

    Rect GetTacticsNameSpriteUV( int tacticsKind )
    {
        // The position within the bundle picks the row: kind 13 gives row 2, offset y 0.19921875.
        // A last digit of 0 gives row 9.
        var seq = ( tacticsKind - 1 ) % 10;
        return new Rect( 0f, tacticsNameSpriteSize.y * seq, tacticsNameSpriteSize.x, tacticsNameSpriteSize.y );
    }

    void SetTacticsNameTextureAndUV( Texture texture, int tacticsKind )
    {
        var uv = GetTacticsNameSpriteUV( tacticsKind );
        tacticsName.renderer.material.mainTexture = texture;
        tacticsName.SetUVs( uv );
    }

    // 効果の背景を変更。
    void ChangeBackground( WarMapModel.WarTacticsType type )
    {
        switch ( type )
        {
        // [即時効果]
        case WarMapModel.WarTacticsType.Immediately:
            {
                background.SetUVs( immediatelyBackgroundUV );

                foreach ( var sprite in effectSprites )
                {                   
                    sprite.SetColor( immediatelyEffectColor );
                }

                break;
            }
        // [永続効果]
        case WarMapModel.WarTacticsType.Permanence:
        // Any type other than Immediately, including unknown values, gets the permanent-effect
        // look.
        default:
            {
                background.SetUVs( permanenceBackgroundUV );

                foreach ( var sprite in effectSprites )
                {                    
                    sprite.SetColor( permanenceEffectColor );
                }

                break;
            }
        }
    }
}
