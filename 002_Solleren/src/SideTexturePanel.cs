/*
 * Side panel kept only on wide displays. There it joins the GUI layer and is parented to
 * GUICamera; failing that, it uses the Default layer and stays unparented. In either case it is
 * placed 10 units along z from the chosen camera.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

public class SideTexturePanel: MonoBehaviour {
	private void Awake() {
		if (!GameModel.Current.isWideDisplay()){
			// Destroy only takes effect after this frame, so Awake returns here; the whole
			// GameObject is removed.
			Destroy(gameObject);
			return;
		}

		GameObject target = null;
		target = GameObject.Find("GUICamera");
		
		gameObject.layer = LayerMask.NameToLayer("GUI");
		
		// Only direct children change layer here; deeper descendants keep theirs.
		foreach(Transform obj in transform){
			obj.gameObject.layer = LayerMask.NameToLayer("GUI");
		}

		if (target == null) {
			target = GameObject.Find("MainCamera");

			gameObject.layer = LayerMask.NameToLayer("Default");
			
			foreach(Transform obj in transform){
				obj.gameObject.layer = LayerMask.NameToLayer("Default");
			}
		}else{
			transform.parent = target.transform;
		}

		if (target == null) {
			return;
		}

		Vector3 targetposition = target.transform.position;
		transform.position = new Vector3(targetposition.x, targetposition.y,
		                                 targetposition.z + 10f);
	}
}
