/*
 * Drives a camera from touch input and keeps it inside a rectangular world area. Each frame,
 * HitCheck and SetMove turn the touch state from InputProxy into camera states: drag and drop feed
 * the slide behaviour, and pinch feeds the zoom behaviour. Move then applies any scripted easing,
 * slide and zoom, and finally clamps the camera position. A real state change raises
 * CameraStateChanged. SetEasingCamera starts a scripted slide that eases toward a target over a
 * given number of milliseconds.
 */
using System;
using UnityEngine;

public class CameraController : MonoBehaviour {

	public enum CameraStates
    {
        None = -1,
		Standby = 0,
		Stop = 1,
		Slide = 2,
		Zoom = 3,
		// Used by the callers (CityController, MapControllerBase); this controller never enters them.
		Program = 4,
		Free = 5,
    }

    /// <summary>
    /// Raised through the private setter of CurrentCameraState, which ChangeState uses only when
    /// the state actually differs.
    /// </summary>
    public event Action<CameraStates> CameraStateChanged;


	private float _worldWidth;
	private float _worldHeight;

	public Vector3 WorldCenterPosition
	{
		get{ return _worldCenterPosition; }
	}

	public float WorldHeight
	{
		get{ return _worldHeight; }
	}

	public float WorldWidth
	{
		get { return _worldWidth; }
	}


	/// <summary>
	/// Values set here replace the width and height that Awake sets, and FixCameraPosition reads
	/// them every frame. A call made before Awake would have its width and height overwritten.
	/// </summary>
	public void SetCameraMovementRange(float width, float height, Vector3 center)
	{
		_worldWidth = width;
		_worldHeight = height;
		_worldCenterPosition = center;
	}

	public bool IsMagnificationMin
	{
		get
		{
			return this.zoomCamera.IsMagnificationMin();
		}
	}

	/// <summary>
	/// A touch on an object in this layer while in Standby freezes input handling in the Stop
	/// state.
	/// </summary>
	[SerializeField] int stopControlLayerNumber = 8;

	[SerializeField] Solleren.TSS.CameraParameter.ZoomParameter zoomParameter = new Solleren.TSS.CameraParameter.ZoomParameter();
	[SerializeField] Solleren.TSS.CameraParameter.SlideParameter slideParameter = new Solleren.TSS.CameraParameter.SlideParameter();
	
	[SerializeField] InputProxy input;

	[SerializeField] Camera targetCamera;

	Solleren.TSS.CameraBehavior.IZoomCamera zoomCamera;
	Solleren.TSS.CameraBehavior.SlideCamera slideCamera;

	/// <summary>
	/// Static, so every instance shares it. It is the view width at the camera size captured in
	/// Awake.
	/// </summary>
	static float _pixelWidth = 0;

	CameraStates state;

	Vector3 _worldCenterPosition = Vector3.zero;
	/// <summary>
	/// Orthographic size captured in Awake, used as the baseline zoom ratio in FixCameraPosition.
	/// </summary>
	float cameraSize;

	/// <summary>
	/// The fields from here through SlideTargetPos hold the scripted easing state that
	/// SetEasingCamera fills and EasingCamera advances.
	/// </summary>
	bool isSlide;
	float SlideMilliSec;
	
	float StartSlideDeltaTime;
	Vector3 SlideStartPos = Vector3.zero;
	Vector3 SlideTargetPos = Vector3.zero;
	
	const int touchNumber = 0;

	void Awake()
	{
		// Default world is 960 units wide and 320 high, centred on the origin through
		// _worldCenterPosition.
		_pixelWidth = 480;
		_worldWidth = _pixelWidth * 2;
		_worldHeight = 320;

		if (this.targetCamera.orthographic)
		{
			this.zoomCamera = new Solleren.TSS.CameraBehavior.OrthographicZoomCamera(this.targetCamera, this.zoomParameter);
		}
		else
		{
			// The perspective zoom uses the current transform position as its base position.
			this.zoomParameter.BasePosition = this.transform.position;
			this.zoomCamera = new Solleren.TSS.CameraBehavior.PerspectiveZoomCamera(this.targetCamera, this.zoomParameter);
		}
		this.slideCamera = new Solleren.TSS.CameraBehavior.SlideCamera(this.slideParameter);

		// Reads the Camera on this GameObject, which Drag and FixCameraPosition also use, rather
		// than targetCamera.
		cameraSize = this.camera.orthographicSize;
	}

	void Update () 
	{
		// HitCheck runs first so a Stop entered this frame already skips SetMove. Move runs
		// regardless, so inertia, zoom, easing and clamping continue even while stopped.
		HitCheck();

		//停止は動かない
		if( this.state != CameraStates.Stop )
		{
			SetMove();
		}

		Move();
	}

	public CameraStates CurrentCameraState 
	{
		get
		{
			return this.state;
		}
		private set
		{
			this.state = value;
			if(this.CameraStateChanged != null)
			{
				this.CameraStateChanged(this.CurrentCameraState);
			}
		}
	}

	/// <summary>
	/// The setter writes state again and fires the event, so the event fires only on a real change.
	/// </summary>
	void ChangeState (CameraStates  newState)
	{
		if (this.state != newState) 
		{
			this.state = newState;
			this.CurrentCameraState = this.state;
		}
	}

	void HitCheck()
	{
		// A new touch always resets to Standby. Stop is entered only from Standby when the touched
		// object is on the stop layer, and it lasts until the next touch.
		if(this.input.GetState(touchNumber) == Solleren.TSS.Input.TouchState.Touch)
		{
			ChangeState(CameraStates.Standby);
		}
		else if (input.GetHitTarget(touchNumber) != null && 
		          stopControlLayerNumber == input.GetHitTarget(touchNumber).layer && 
		          state == CameraStates.Standby)
		{
			ChangeState(CameraStates.Stop);
		}
	}

	void SetMove()
	{
		switch(input.GetState(touchNumber))
		{
			case Solleren.TSS.Input.TouchState.Drag:
			{
				Drag();
				break;
			}
			case Solleren.TSS.Input.TouchState.Drop:
			{
				Drop();
				break;
			}
			case Solleren.TSS.Input.TouchState.Flick:
			{
				break;
			}
			case Solleren.TSS.Input.TouchState.DoubleTap:
			{
				break;
			}
			case Solleren.TSS.Input.TouchState.PinchIn:
			case Solleren.TSS.Input.TouchState.PinchOut:
			{
				Pinch();
				break;
			}
			// Holding the finger still clears any remaining slide force, which halts inertia.
			case Solleren.TSS.Input.TouchState.Press:
			 {
				this.slideCamera.SetForce(Vector3.zero);
				break;
			 }
			// Any other touch state, such as no touch, returns the camera to Standby.
			default:
			{
				ChangeState(CameraStates.Standby);
				break;
			}
		}
	}


	void Drag()
	{
		ChangeState(CameraStates.Slide);

		// The current and previous touch positions are converted to world points, so diff is the
		// drag in world units. Scaling by DragForce * 0.01 means a DragForce of 100 moves the
		// camera by the full drag.
		Vector2 before = this.camera.ScreenToWorldPoint(this.input.GetPos(touchNumber) - this.input.GetPosDelta(touchNumber));
		Vector2 after = this.camera.ScreenToWorldPoint(this.input.GetPos(touchNumber));
		var diff = after - before;
		
		diff *= this.slideParameter.DragForce * 0.01f;
		this.slideCamera.SetMove(diff.x, diff.y, Vector3.zero);
	}

	void Drop()
	{
		// Inertia is imparted only when the last position update came sooner than
		// slidePossibleTime. The force is the last delta divided by magnification, so at
		// magnification 2 it is halved.
		float sec = this.input.GetLastUpdatePosInterval( touchNumber);
		if(sec < slideParameter.slidePossibleTime)
		{
			ChangeState(CameraStates.Slide);

			Vector3 prevPos = input.GetLastUpdatePosDelta(touchNumber);
			this.slideCamera.SetForce( prevPos * (1f/ zoomCamera.GetMagnification()));
		}
	}

	void Flick()
	{
		ChangeState(CameraStates.Slide);
	}

	/// <summary>
	/// Toggles the target zoom: at maximum magnification it heads to the minimum, otherwise to the
	/// maximum.
	/// </summary>
	void DoubleTap()
	{
		ChangeState(CameraStates.Zoom);

		if(zoomCamera.IsMagnificationMax())
		{
			zoomCamera.SetTargetMagnification(zoomParameter.MagnificationMin);
		}else{
			zoomCamera.SetTargetMagnification(zoomParameter.MagnificationMax);
		}
	}

	void Pinch()
	{
		// On the first pinch frame, before the state becomes Zoom, the current distance is
		// recorded.
		if (this.state != CameraStates.Zoom) 
		{
			this.zoomParameter.LastPinchDistance = this.input.GetDist(touchNumber);
		}
		
		ChangeState(CameraStates.Zoom);

		float dist = this.input.GetDist(touchNumber);

		// Adds dist / 100 * PinchZoomForce to the magnification each frame. For example, a dist of
		// 50 with a force of 0.2 adds 0.1.
		var diffDistance = dist / 100f * this.zoomParameter.PinchZoomForce;

		this.zoomParameter.LastPinchDistance = dist;

		this.zoomCamera.SetMagnification(this.zoomCamera.GetMagnification() + diffDistance);
	}
	
	
	void Move()
	{
		if(isSlide)
		{
			EasingCamera();
		}

		// Easing first, then slide and zoom, and clamping last, so none of them can leave the
		// camera outside the world area for the frame.
		this.slideCamera.Move(this.transform, this.zoomCamera.GetMagnification());
		this.zoomCamera.Move();

		FixCameraPosition();
	}

	public void SetMagnification(float magnification)
	{
		this.zoomCamera.SetMagnification(magnification);
	}

	void FixCameraPosition()
	{
		// The visible size scales with the current orthographic size. With cameraSize 160 and a
		// current size of 80, the width is 480 / 2 = 240 and the height is 320 / 2 = 160.
		var pixelWidth   = _pixelWidth / (this.cameraSize / this.camera.orthographicSize);
		var pixelHeight  = (this.cameraSize * 2f) / (this.cameraSize / this.camera.orthographicSize);

		Vector3 worldHalf = Vector3.zero;
		worldHalf.x = pixelWidth / 2f;
		worldHalf.y = pixelHeight/ 2f;

		Vector3 limitWorldHalf = Vector3.zero;
		limitWorldHalf.x = WorldWidth / 2f;
		limitWorldHalf.y = WorldHeight / 2f;
		
		Vector3 cameraLeftTop = Vector3.zero;
		Vector3 cameraRightBottom = Vector3.zero;
		Vector3 worldLeftTop = Vector3.zero;
		Vector3 worldRightBottom = Vector3.zero;

		worldLeftTop.x = this.WorldCenterPosition.x - limitWorldHalf.x;
		worldLeftTop.y = this.WorldCenterPosition.y + limitWorldHalf.y;
		worldRightBottom.x = this.WorldCenterPosition.x + limitWorldHalf.x;
		worldRightBottom.y = this.WorldCenterPosition.y - limitWorldHalf.y;
		
		cameraLeftTop.x = this.camera.transform.position.x - worldHalf.x;
		cameraLeftTop.y = this.camera.transform.position.y + worldHalf.y;
		cameraRightBottom.x = this.camera.transform.position.x + worldHalf.x;
		cameraRightBottom.y = this.camera.transform.position.y - worldHalf.y;

		Vector3 cameraPos = this.camera.transform.position;
		
		//World の範囲を出ないようにカメラの座標を修正する
		if(WorldWidth < pixelWidth)
		{
			// A world narrower than the view pins the camera so that both left edges line up,
			// rather than centring it; the y case below lines up the top edges.
			cameraPos.x = worldLeftTop.x + worldHalf.x;
		}else{
			// For example, a world 960 wide centred at 0 spans -480 to 480. A view 480 wide has a
			// half of 240, so a camera at x 300 would reach 540 and is moved back to 240.
			if(cameraLeftTop.x < worldLeftTop.x)
			{
				cameraPos.x = worldLeftTop.x + worldHalf.x;
			}
			if(cameraRightBottom.x > worldRightBottom.x)
			{
				cameraPos.x = worldRightBottom.x - worldHalf.x;
			}
		}

		if(WorldHeight < pixelHeight)
		{
			cameraPos.y = worldLeftTop.y - worldHalf.y;
		}
		else{
			if(cameraLeftTop.y > worldLeftTop.y)
			{
				cameraPos.y = worldLeftTop.y - worldHalf.y;
			}
			if(cameraRightBottom.y < worldRightBottom.y)
			{
				cameraPos.y = worldRightBottom.y + worldHalf.y;
			}
		}

		this.camera.transform.position = cameraPos;
	}

	public void SetEasingCamera(Vector3 targetPos, float msec)
	{
		// Calls made while an easing is already running are ignored until it finishes.
		if(isSlide == false)
		{
			ChangeState(CameraStates.Slide);

			isSlide = true;
			SlideMilliSec = msec;
			SlideTargetPos = targetPos;
			StartSlideDeltaTime = 0;
			
			SlideStartPos = this.transform.position;
		}
	}
	void EasingCamera()
	{
		// Elapsed time is kept in milliseconds. Once it passes the duration, the camera snaps to
		// the target and easing ends.
		StartSlideDeltaTime += Time.deltaTime * 1000;
		if (StartSlideDeltaTime > SlideMilliSec)
		{
			isSlide = false;
			this.transform.position = SlideTargetPos;
			return;
		}
		
		float normalizedTime = StartSlideDeltaTime / SlideMilliSec;
		// Maps progress from 0 to 90 degrees and takes the sine, which eases out. Halfway through,
		// normalizedTime is 0.5, sin 45° is about 0.707, so the camera has covered about 71% of
		// the distance.
		float radian = 90 * normalizedTime * Mathf.PI / 180;
		float sinTime = Mathf.Sin(radian);
		
		Vector3 diffPos = (SlideTargetPos - SlideStartPos) * sinTime;
		
		transform.position = SlideStartPos + diffPos;
	}
}
