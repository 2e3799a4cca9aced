/*
 * Models zoom as a size value, where Magnification = (BasePosition.z - TargetPosition.z) /
 * CurrentSize. SetTargetMagnification clamps the target and sets a signed Speed so that reaching
 * it takes MoveTime. Update adds the given step to CurrentSize and snaps to the target once it is
 * within one step. Callers pass Speed times deltaTime.
 */
using UnityEngine;
using Solleren.TSS.CameraParameter;

namespace Solleren.TSS.CameraBehavior {
	// ズームするカメラの挙動の解析
	// 移動にかかる時間は固定にしてある
	public class ZoomCameraBehaviour {
		
		public  float   Magnification { get; protected set; } // 現在の倍率
		public  float   CurrentSize   { get; protected set; } // 現在のサイズ
		
		public	float	Speed {     // 現在の速さ
			get; 
			protected set;
		}
		
		/// <summary>
		/// Reading this property clamps Magnification down to the maximum as a side effect before
		/// comparing.
		/// </summary>
		public  bool    IsMagnificationMax {        // 倍率の最大値かどうか。
			get{
				
				if( Magnification > param.MagnificationMax ){
					Magnification   = param.MagnificationMax;
				}
				
				return Magnification == param.MagnificationMax;
			}
		}
		
		/// <summary>
		/// Reading this property clamps Magnification up to the minimum as a side effect before
		/// comparing.
		/// </summary>
		public  bool    IsMagnificationMin {        // 倍率の最小値かどうか。
			get{
				
				if( Magnification < param.MagnificationMin ){
					Magnification   = param.MagnificationMin;
				}
				
				return Magnification == param.MagnificationMin;
			}
		}
		
		private	bool	isZoom;
		
		private	float targetMagnification;	// 目標倍率
		
		private ZoomParameter	param;
		
		public ZoomCameraBehaviour( ZoomParameter _param ){
			param	= _param;
			Magnification	= 1.0f;
			CurrentSize		= _param.BasePosition.z;
		}
		
		// ズームの最大の大きさ
		public  float   GetSizeMax(){
			return param.BasePosition.z;
		}
		
		public  Vector3 GetBasePosition(){
			return param.BasePosition;
		}
		
		// 移動先の倍率を指定
		public	void	SetTargetMagnification( float magnification ){
			
			magnification   = Mathf.Clamp( magnification, param.MagnificationMin, param.MagnificationMax );
			
			targetMagnification	= magnification;
			
			// Speed is signed. It is negative when the size has to shrink.
			Speed	= GetDistanceToTargetMagnification() / param.MoveTime;
			
			isZoom	= true;
		}
		
		// 移動先の倍率まで移動するのにかかる距離を取得
		public  float   GetDistanceToTargetMagnification(){
			
			// 比率の差
			float distance  = param.TargetPosition.z - param.BasePosition.z;
			
			
			// 目標の差
			float distance2 = -distance / targetMagnification - CurrentSize;		// distance を正にするために - をかけています
			
			return  distance2;
		}
		
		// 倍率の変更
		public  void    Update( float update ){
			
			// Without a pending target, Update leaves the size unchanged.
			if( !isZoom ){
				return ;
			}
			
			// 目標にかかる移動量
			float targetSize	= (param.BasePosition.z - param.TargetPosition.z ) / targetMagnification;
			
			// 現在の大きさにスピードを加える
			CurrentSize	+= update;
			
			// 比率の差
			float distance	= param.BasePosition.z - param.TargetPosition.z;
			
			// スライド量の換算
			Magnification	= distance / CurrentSize;

			// The check runs after adding the step. For example, with target 5, size 5.3 and step
			// -0.5, the size becomes 4.8, and because 0.2 ≤ 0.5 it snaps to exactly 5.
			if( Mathf.Abs(targetSize - CurrentSize) <= Mathf.Abs(update) ){
			// あまる量がcurrentSize に足されすぎないように調整
				Magnification	= targetMagnification;
				CurrentSize	= targetSize;
				
				isZoom	= false;
			}
		}
		
		public  bool    IsEnd(){
			return  !isZoom;
		}
		
		// 移動しない。直接代入
		public  void    SetMagnification( float magnification ){
			// Applies at once, without changing isZoom or Speed.
			magnification   = Mathf.Clamp( magnification, param.MagnificationMin, param.MagnificationMax );
			
			CurrentSize = (param.BasePosition.z - param.TargetPosition.z) / magnification;
			Magnification   = magnification;
		}
	}
}
