/*
 * A button that, when tapped, sets the user's IsVillagesManageOpen flag and switches to the
 * Profile scene; Initialize must run first to hook the handler and set the caption.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class ManageVillageButton : MonoBehaviour
{
    [SerializeField]
    private CommonUIButton villagePanelButton;

    public void Initialize()
    {
        this.villagePanelButton.SetInputDelegate(new EZInputDelegate(this.OnPressVillagesManage));
        this.villagePanelButton.Text = TermDefinition.Instance.ManageVillage;
    }

    private void OnPressVillagesManage(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.Models.User.IsVillagesManageOpen = true;
            GameModel.Current.SceneChanger.Change("Profile");
        }
    }
}
