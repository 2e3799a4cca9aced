/*
 * A dialog list item whose button starts the card holder expansion purchase through the
 * LotController passed to Initialize. The button label is set in Start.
 */
using UnityEngine;

public class ExtendCardPrefab : MonoBehaviour
{
    [SerializeField]
    private UIButton extendButton;
    
    private LotController controller;

    private void Start()
    {
        extendButton.Text = TermDefinition.Instance.CardHolderLimitDialogExtend;
        extendButton.SetInputDelegate(OnExtendButton);
    }

    public void Initialize(LotController lotcontroller)
    {
        controller = lotcontroller;
        // Places the button at this item's local x and z, with a fixed y of -55.
        extendButton.transform.localPosition = new Vector3(transform.localPosition.x, -55f, transform.localPosition.z);
    }
    
    private void OnExtendButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            controller.PurchaseExpandCardHolder();
        }
    }
}
