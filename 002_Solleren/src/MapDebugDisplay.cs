/*
 * In debug builds, shows an overlay controlled by a toggle button: a spawned SpriteText that
 * collects log messages, plus optional FPS and memory objects. The button state sets visibility
 * through SetDisplay, and the log callback is registered while this component is enabled.
 */
using UnityEngine;

using Solleren.TSS.Models;

public class MapDebugDisplay : MonoBehaviour
{
	//  デバッグコンソールボタン
	[SerializeField] UIStateToggleBtn button;
	// FPSのテクスチャ
	[SerializeField]
	private GameObject fps;
	[SerializeField]
	private GameObject memory;
	
	private bool visible = false;
		
	[SerializeField]
	private GameObject spriteTextPrefab;
	
	private SpriteText debugText = null;
		
	void Start() {
		if (!Debug.isDebugBuild) {
			Destroy(gameObject);
			return;
		}

		GameObject debugTextGameObj = Instantiate (spriteTextPrefab) as GameObject;
		debugText =  debugTextGameObj.GetComponent<SpriteText>();
		
		SetDisplay (visible);
	}
	
	void OnDisplayButton() {
		if (button) {
			visible = button.StateNum == 0 ? false : true;	
		}
		SetDisplay (visible);
	}
	
	void SetDisplay(bool visible) {
		
		if(visible) {
			button.SetToggleState("On");
			button.gameObject.transform.localScale = new Vector3 (10, 1, 1);
			Utility.SetActiveRecursively(debugText.gameObject,true);
		}else{
			button.SetToggleState("Off");
			button.gameObject.transform.localScale = new Vector3 (1, 1, 1);
			debugText.Text = string.Empty;
			Utility.SetActiveRecursively(debugText.gameObject,false);
		}
		if (fps) {
			Utility.SetActiveRecursively (fps, visible);
		}
		if (memory) {
			Utility.SetActiveRecursively (memory, visible);
		}
	}

	void OnEnable() {
		Application.RegisterLogCallback(HandleLog);
	}
	
	void OnDisable() {
		// Remove callback when object goes out of scope
		Application.RegisterLogCallback(null);
	}
	
	void HandleLog(string logString, string stackTrace, LogType type) {
		// OnEnable registers the callback before Start creates debugText, so messages that arrive
		// before then are dropped here.
		if (debugText == null) {
			return;
		}

		// The limit checks only the incoming message: a message longer than 1000 characters clears
		// the text first and is then appended, so it shows alone.
		if(logString.Length > 1000){
			debugText.Text = string.Empty;
		}
		
		debugText.Text += logString;
	}
}
