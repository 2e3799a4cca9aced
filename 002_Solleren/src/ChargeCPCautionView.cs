/*
 * Shows a caution panel for unsupported models with a localized title and message. Its close
 * button is handled by the ChargeCPController found by object name.
 */
using UnityEngine;

public class ChargeCPCautionView : MonoBehaviour {

    // Local Objects.
	[SerializeField] CommonPanelBackground background; 
	[SerializeField] SpriteText caution;

	ChargeCPController controller;

	#region Life cycle.

	void Awake() {
		// The controller is looked up in Awake so it is set before Start wires the close button to
		// it.
		controller = GameObject.Find("ChargeCPController").GetComponent<ChargeCPController>();
	}

	void Start() {
		background.Title = TermDefinition.Instance.NonSupportModelsNotification;
		caution.Text = TermDefinition.Instance.NonSupportModelsNotificationMessage;
		background.CloseButton.SetInputDelegate(controller.HideCautionPanelButton);
	}

	#endregion // Life cycle.
}
