/*
 * Shows one recommended game world with localized labels and lets the player either register into
 * it or dismiss the panel. Start fills the fixed label texts and wires both buttons;
 * SetRecommendedWorld fills the world-specific texts and keeps the world for the register button.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class RecommendedWorldView : MonoBehaviour
{
    [SerializeField]
    UIButton registerButton;
    [SerializeField]
    UIButton closeButton;
    [SerializeField]
    SpriteText worldNameLabel;
    [SerializeField]
    SpriteText worldName;
    [SerializeField]
    SpriteText worldDateLabel;
    [SerializeField]
    SpriteText worldDate;
    [SerializeField]
    SpriteText worldDescription;
    
    /// <summary>
    /// Set only by SetRecommendedWorld; if the register button is tapped before that call, null is
    /// handed to SetWorld.
    /// </summary>
    GameWorld recommendedGameWorld;


    void Start()
    {
        worldNameLabel.Text = TermDefinition.Instance.WorldName;
        worldDateLabel.Text = TermDefinition.Instance.WorldPeriod;
        closeButton.Text = TermDefinition.Instance.CloseRecommendedWorld;

        closeButton.SetInputDelegate( OnCloseButton );
        registerButton.SetInputDelegate( OnRegisterButton );                
    }

    public void SetRecommendedWorld( GameWorld world )
    {
        recommendedGameWorld = world;
        worldName.Text = world.WorldName;
        worldDate.Text = world.WorldPeriod;
        worldDescription.Text = world.WorldComment;
    }
    
    #region UIEvent

    void OnRegisterButton( ref POINTER_INFO ptr )
    {
        if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
            // ユーザ登録画面に遷移する。
            GameModel.Current.SetWorld( recommendedGameWorld );
            GameModel.Current.SceneChanger.Change( "UserRegistration" );
        }
    }

    void OnCloseButton( ref POINTER_INFO ptr )
    {
        if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
            // Closing only deactivates the object tree, so the instance and its stored world stay
            // in place.
            Utility.SetActiveRecursively( gameObject, false );
        }
    }

    #endregion
}
