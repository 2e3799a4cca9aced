/*
 * Shows and hides a pair of modal objects, one for the GUI camera and one for the main camera.
 * Show repositions both objects, turns off their mesh renderers and then activates this object.
 */
using UnityEngine;

namespace Assets.Scripts.Common
{
	public class UnityModal : MonoBehaviour {
		[SerializeField] GameObject modalForMainCamera;
		[SerializeField] GameObject modalForGUICamera;
		
		/// <summary>
		/// 発動しているカメラに合わせてポジションを調整
		/// </summary>
		void AdjustPostionByCamera()
		{
			// GUICameraかMainCameraの位置を取得
			GameObject cameraObj = null;
			cameraObj = GameObject.Find("GUICamera");
			if (cameraObj != null)
			{
				// The object is placed one unit beyond the camera's near clip plane on z. For
				// example, a camera at z = -10 with a near plane of 0.3 puts it at z = -8.7, while
				// x and y stay at the origin.
				modalForGUICamera.transform.position = new Vector3(0.0f, 0.0f,cameraObj.transform.position.z + cameraObj.GetComponent<Camera>().nearClipPlane + 1.0f);
			}
			
			cameraObj = GameObject.Find("MainCamera");
			if (cameraObj != null)
			{
				modalForMainCamera.transform.position = new Vector3(0.0f, 0.0f, cameraObj.transform.position.z + cameraObj.GetComponent<Camera>().nearClipPlane + 1.0f);
			}
		}
	
		public void Show()
		{
			AdjustPostionByCamera();

			// The renderers are disabled after positioning, so both objects are active but not
			// drawn.
			modalForMainCamera.GetComponent<MeshRenderer>().enabled = false;
			modalForGUICamera.GetComponent<MeshRenderer>().enabled = false;

			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
