/*
 * Popup telling the player they lack CP, with close and buy buttons plus an offer button when
 * offers are enabled. Start sets the button labels, binds tap handlers and moves the window in
 * front of a camera. Show activates the window, lays out the buttons and fills in current and
 * required CP. Purchase and offer taps switch scenes, while close only deactivates the window.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

public class ShopNotEnoughCPPopupWindow: MonoBehaviour {
	[SerializeField] private UIButton closeButton;
	[SerializeField] private UIButton purchaseButton;
	[SerializeField] private UIButton offerButton;
	[SerializeField] private SpriteText dialogText;
	[SerializeField] private CommonPanelBackground background;
	
	private void Start() {
		closeButton.Text = TermDefinition.Instance.Close;
		purchaseButton.Text = TermDefinition.Instance.Buy;
		offerButton.Text = TermDefinition.Instance.OfferCP;
		closeButton.SetInputDelegate(OnCloseButton);
		purchaseButton.SetInputDelegate(OnPurchaseButton);
		offerButton.SetInputDelegate(OnOfferButton);
		AdjustScreen();
	}
	
	public void Show(int price) {
		Utility.SetActiveRecursively(gameObject, true);
		// With offers enabled the three buttons sit at x -90, 0 and 90; otherwise the offer button
		// is hidden and the other two move inward to x -42 and 42.
		if (GameModel.Current.IsOfferEnabled) {
			Utility.SetActiveRecursively(offerButton.gameObject, true);
			closeButton.transform.localPosition = new Vector3(-90f, -45f, -1f);
			purchaseButton.transform.localPosition = new Vector3(90f, -45f, -1f);
			offerButton.transform.localPosition = new Vector3(0f, -45f, -1f);
		} else {
			Utility.SetActiveRecursively(offerButton.gameObject, false);
			closeButton.transform.localPosition = new Vector3(-42f, -45f, -1f);
			purchaseButton.transform.localPosition = new Vector3(42f, -45f, -1f);
		}
		
		int currentPoint = GameModel.Current.User.UserPoint.Cp;
		dialogText.Text = 
			Constants.DefaultFontColor + TermDefinition.Instance.NotEnoughCPWannaBuyCP + "\n" + 
			string.Format(TermDefinition.Instance.CurrentCPAndNecessaryCP, currentPoint, price);
		
		// The background's own close button is hidden, leaving dismissal to closeButton.
		Utility.SetActiveRecursively(background.CloseButton.gameObject, false);
	}
	
	private void Setlayer(int layernum, GameObject obj) {
		// Only GameObjects carrying a MonoBehaviour, this one included, get the new layer;
		// children without one keep theirs.
		MonoBehaviour[] objects = obj.GetComponentsInChildren<MonoBehaviour>();
		foreach (MonoBehaviour child in objects) {
			child.gameObject.layer = layernum;
		}
	}
	
	private void AdjustScreen() {
		GameObject target = null;
		target = GameObject.Find("GUICamera");
		int layerno = -1;
		layerno = LayerMask.NameToLayer("GUI");
		// Falls back to MainCamera and the Default layer when there is no GUICamera; with neither
		// camera found, layer and position are left as they are.
		if (target == null) {
			target = GameObject.Find("MainCamera");
			layerno = LayerMask.NameToLayer("Default");
		}
		
		if (target == null) {
			return;
		}
		
		Setlayer(layerno, gameObject);
		
		Vector3 targetposition = target.transform.position;
		int distance = 15;
		transform.position = new Vector3(targetposition.x, targetposition.y,
		                                 targetposition.z + distance);
	}
	
	public void Close() {
		Utility.SetActiveRecursively(gameObject, false);
	}
	
	private void OnPurchaseButton(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("ChargeCP");
		}
	}
	
	private void OnOfferButton(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("Offer");
		}
	}
	
	private void OnCloseButton(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			Close();
		}
	}
}
