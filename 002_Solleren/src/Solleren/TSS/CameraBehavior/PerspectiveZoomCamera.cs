/*
 * Zooms a perspective camera by moving it, not by changing its field of view. The constructor
 * stores the camera's world position as param.BasePosition. Each Update advances
 * ZoomCameraBehaviour and translates the camera along its local z axis by the same step.
 * SetTargetMagnification takes a new target even in the middle of a zoom.
 */
using UnityEngine;
using Solleren.TSS.CameraParameter;

namespace Solleren.TSS.CameraBehavior
{
	public class PerspectiveZoomCamera : IZoomCamera {
		
		private Camera camera;
		private ZoomCameraBehaviour zoom;

		public	PerspectiveZoomCamera( Camera cam, ZoomParameter param ){
			param.BasePosition	= cam.transform.position;
			zoom	= new ZoomCameraBehaviour( param );
			camera	= cam;
		}

		// 更新
		public  void    Update( float update ){
			zoom.Update( update );
			RivisionTranslate( update );
		}
		
		public  void    RivisionTranslate( float update ){

			Vector3 translate	= Vector3.zero;

			// Translate uses local space by default, so z is the camera's forward axis.
			translate.z	= update;
			// When zooming in, x and y move in proportion to z so the camera stays on the line
			// toward BasePosition. For example, with an offset of (2, 4, 10) and update -1, the
			// step is (-0.2, -0.4, -1).
			if( update < 0 ){	// 倍率を上げている。拡大
				Vector3 distance  = camera.transform.position - zoom.GetBasePosition();
				if( distance.z != 0 ){
					translate.x	= distance.x * (update / distance.z);
					translate.y	= distance.y * (update / distance.z);
				}
			}
			Debug.Log(translate + ":" + zoom.GetBasePosition());
			camera.transform.Translate( translate );

		}
		
		// 移動
		public  void    Move(){
			if( !zoom.IsEnd() ){
				Update( zoom.Speed * Time.deltaTime );
			}
		}
		
		// 移動先
		public  void    SetTargetMagnification( float magnification ){
			zoom.SetTargetMagnification( magnification );
		}
		
		// 移動先が、移動の最大
		public  bool    IsMagnificationMax()
		{
			return  zoom.IsMagnificationMax;
		}
		
		// 移動先が、移動の最小
		public  bool    IsMagnificationMin()
		{
			return  zoom.IsMagnificationMin;
		}
		
		// 現在の倍率
		public  float   GetMagnification()
		{
			return  zoom.Magnification;
		}
		
		// 移動終了
		public bool IsEnd(){
			return zoom.IsEnd();
		}

		public void SetMagnification( float magnification ){
		}
	}
}
