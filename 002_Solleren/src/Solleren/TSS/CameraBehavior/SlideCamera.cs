/*
 * Pans a transform in one of two ways. SetForce sets an inertial force that Move applies and then
 * shrinks by SlideEasing on each call. SetMove or SetSlide sets a drag vector that Move applies
 * only when no force is active. The x and y of the drag vector are cleared after every Move, so
 * each drag is applied once.
 */
using UnityEngine;
using Solleren.TSS.CameraParameter;

namespace Solleren.TSS.CameraBehavior
{
	public class	SlideCamera {
		
		private	SlideParameter	parameter;
		// 移動量
		private	Vector3	slideVector;
		// 移動
		private	Vector3	slideForce;
		
		// Use this for initialization
		public SlideCamera ( float easing, float force_max	) {
			
			parameter	= new SlideParameter();
			
			parameter.SlideForceMax	= force_max;
			parameter.SlideEasing	= easing;
		}
		
		public	SlideCamera( SlideParameter param ){
			
			parameter	= param;
			
		}

		// 移動(秒間に移動する量)
		public  void    SetSlide( Vector3 vector, float force, float easing ){
			// Stores the vector and replaces the shared easing factor used to decay the force.
			slideVector	= vector;
			parameter.SlideEasing	= easing;
		}
		
		// 移動する
		public	void	Move( Transform transform, float magnification ){
			// 加速の指定があるときは加速させる
			if( slideForce != Vector3.zero ){
				// With SlideEasing 0.4 and a force of (10,0,0), successive Moves translate by 10,
				// 4, 1.6 and 0.64. The next value is 0.256, whose squared size of about 0.066 is
				// below 0.1, so the force is set to zero.
				transform.Translate( slideForce );
				// 減速
				slideForce	*= parameter.SlideEasing;
				// とまるか
				if( slideForce.sqrMagnitude < 0.1f ){
					slideForce	= Vector3.zero;
				}
			}
			else{
				// 入力によるスライド
				transform.Translate( slideVector );
			}
			
			// x and y are cleared even while a force is active, so a drag set during a fling is
			// dropped.
			slideVector.x	= 0;
			slideVector.y	= 0;
		}
		
		// ドラッグによる移動
		public  void    SetMove( float x, float y, Vector3 _slideForce ){
			
			slideVector.x	= x;
			slideVector.y	= y;
			slideVector.z	= 0;

		}
		
		// 加速
		/// <param name="_slideForce">Slide force. この力によって減速移動する</param>
		public	void	SetForce( Vector3 _slideForce ){
			
			slideForce	= _slideForce;
			
			// Squared lengths are compared to avoid a square root. With a maximum of 30, a force
			// of (40,30,0), whose length is 50, becomes (24,18,0).
			if( slideForce.sqrMagnitude > parameter.SlideForceMax * parameter.SlideForceMax ){
				slideForce	= slideForce.normalized * parameter.SlideForceMax;
			}
		}
	}
}
