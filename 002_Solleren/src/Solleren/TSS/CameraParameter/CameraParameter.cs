/*
 * Serializable tuning values for SlideCamera and ZoomCameraBehaviour. SlideEasing scales the slide
 * force on each Move and SlideForceMax caps SetForce. MoveTime sets the duration of a zoom, and
 * magnifications are clamped between MagnificationMin and MagnificationMax.
 */
using UnityEngine;

namespace Solleren.TSS.CameraParameter{

	// スライダーのデータ
	[System.Serializable]
	public class SlideParameter
	{
		public	float	SlideEasing			= 0.4f;	// スライドの減速率
		public	float	SlideForceMax		= 30.0f;	// スライドの最大加速度
		public	float	DragForce			= 100.0f;	// ドラッグによる加速度
		public	float	slidePossibleTime	= 0.05f;	// 指定時間ドラッグがなかった場合はスライドさせない
	}
	
	// ズームのデータ
	[System.Serializable]
	public class ZoomParameter
	{
		public  float   PinchZoomForce	    = 0.1f;     // ピンチズーム出来る強さ
		public  float   MoveTime            = 0.2f;     // 移動にかかる時間
		public  float   MagnificationMax    = 2.0f;     // 倍率の最大
		public  float   MagnificationMin    = 1.0f;     // 倍率の最小
		
		/// <summary>
		/// Both zoom cameras overwrite this in their constructors: the z value for the orthographic
		/// camera and the whole position for the perspective camera.
		/// </summary>
		public  Vector3 BasePosition        = Vector3.zero; // 基準位置
		/// <summary>
		/// Only z is read. Magnification equals (BasePosition.z - TargetPosition.z) divided by the
		/// current size.
		/// </summary>
		public  Vector3 TargetPosition      = Vector3.zero; // ズーム倍率を1.0f としたときの割合の位置

		public  float   LastPinchDistance {
			get;
			set; }
	}
}
