/*
 * Letterboxes or pillarboxes every camera to the 480x320 layout, a 1.5 aspect ratio. Awake
 * compares the device aspect with 1.5. On a wider device it narrows and centres each camera's
 * viewport, and on a taller device it shortens and centres it. Start depends on the ratio found in
 * Awake: when it differs, it creates the ViewPortCamera prefab, and it always sets the main
 * camera's background colour.
 */
using UnityEngine;
using Solleren.TSS.Constant;

public class ViewPortController : MonoBehaviour {

	/// <summary>
	/// This default equals viewRatio and is overwritten in Awake.
	/// </summary>
	private float deviceRatio = 1.5f;
    private static float viewWidth = 480.0f;
    private static float viewHeight = 320.0f;
    private static float viewRatio = viewWidth / viewHeight;

	#region MonoBehavior

	void Awake()
	{
	    // Density multiplies both sides, so it cancels out in every ratio derived here.
	    float deviceWidth = DisplayMetricsAndroid.WidthPixels * DisplayMetricsAndroid.Density;
	    float deviceHeight = DisplayMetricsAndroid.HeightPixels * DisplayMetricsAndroid.Density;
		
	    deviceRatio = deviceWidth / deviceHeight;

		// 比率が同じなら、修正する必要はない
		if( deviceRatio != viewRatio ){
			
			// For a 1920x1080 device, the width is 1080 × 1.5 / 1920 = 0.84375 and the x offset is
			// 0.078125. The height value is used only for taller devices.
			float viewportWidth  = deviceHeight * (viewWidth / viewHeight) / deviceWidth;
			float viewportHeight = deviceWidth * (viewHeight / viewWidth) / deviceHeight;
			
			float viewportOffsetX = (1.0f - viewportWidth) / 2.0f;
			float viewportOffsetY = (1.0f - viewportHeight) / 2.0f;
			
			foreach( Camera cam in Camera.allCameras ){
				
				Rect rect = cam.rect;
				
				if (deviceRatio > viewRatio) {
					if( rect.width == 1.0f ){
						cam.rect = new Rect(viewportOffsetX, rect.y, viewportWidth, rect.height);
					}
					else{
						// A camera that already covers only part of the width is scaled and
						// re-centred. For example, a width of 0.5 becomes 0.421875 with x
						// 0.2890625, and its own x is replaced.
						viewportWidth	= rect.width * viewportWidth;
						viewportOffsetX = ( 1.0f - viewportWidth ) / 2;
						cam.rect = new Rect(viewportOffsetX, rect.y, viewportWidth, rect.height);
					}
				}
				else if (deviceRatio < viewRatio) {
					// For a 1024x768 device, the height is 1024 × (320/480) / 768 ≈ 0.889 and the
					// y offset is about 0.056.
					if( rect.height == 1.0f ){
						cam.rect = new Rect(rect.x, viewportOffsetY, rect.width, viewportHeight);
					}
					else{
						viewportHeight	= rect.height * viewportHeight;
						viewportOffsetY = ( 1.0f - viewportHeight ) / 2;
						cam.rect = new Rect(rect.x, viewportOffsetY, rect.width, viewportHeight);
					}
				}
			}
		}
	}

	// Use this for initialization
	void Start () {
		// 背景を生成するレイヤーがある場合
		if( deviceRatio != viewRatio ){
			Object obj = Resources.Load ("Common/Prefabs/ViewPortCamera");
			
			Object.Instantiate (obj);
		}
        Camera.main.backgroundColor = Constants.mainCameraBackgroundColor;
	}
	

	#endregion
}
