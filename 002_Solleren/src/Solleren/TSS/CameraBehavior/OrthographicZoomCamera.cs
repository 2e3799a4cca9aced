/*
 * Zooms an orthographic camera by copying the CurrentSize of ZoomCameraBehaviour into
 * Camera.orthographicSize. The constructor writes the camera's current size into
 * param.BasePosition.z, changing the caller's parameter object, so the zoom starts from that size.
 * Move advances by Speed times deltaTime until the zoom ends. SetMagnification jumps to a size at
 * once.
 */
using UnityEngine;
using Solleren.TSS.CameraParameter;

namespace Solleren.TSS.CameraBehavior
{
	public class OrthographicZoomCamera : IZoomCamera {
		
		private Camera camera;
		private ZoomCameraBehaviour zoom;

		public	OrthographicZoomCamera( Camera cam, ZoomParameter param ){
			// This changes the passed ZoomParameter itself, so anything else that holds it sees
			// the new BasePosition.z.
			param.BasePosition.z	= cam.orthographicSize;
			zoom	= new ZoomCameraBehaviour( param );
			camera	= cam;
		}

		// 更新
		public  void    Update( float update ){
			zoom.Update( update );
			camera.orthographicSize = zoom.CurrentSize;
		}
		
		// 移動
		public  void    Move(){
			if( !zoom.IsEnd() ){
				Update( zoom.Speed * Time.deltaTime );
			}
		}
		
		// 移動先
		public  void    SetTargetMagnification( float magnification ){
			// A new target is accepted only after the current zoom has finished. Calls made during
			// a zoom are dropped.
			if( zoom.IsEnd() ){
				zoom.SetTargetMagnification( magnification );
			}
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

		// 初期化で移動。アニメーションさせない
		public  void    SetMagnification( float magnification )
		{
			zoom.SetMagnification( magnification );
			camera.orthographicSize = zoom.CurrentSize;
		}
	}
}
