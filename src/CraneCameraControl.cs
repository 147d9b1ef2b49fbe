/*
 * Drives a follow camera for the object tagged "Vehicle". Each LateUpdate it first turns a
 * one-finger drag that began inside a screen rectangle into decaying yaw and height offsets. It
 * then places the camera `distance` behind the target on a lerped yaw, at a lerped height above
 * it, and aims at it. While islevelFial is true it instead circles the target at `degrees` per
 * second. The static obj, set in Start, lets other scripts reach the instance, for example to
 * clear islevelFial when play resumes.
 */
using UnityEngine;

public class CraneCameraControl : MonoBehaviour
{
	
	
	public float distance;
	public float height;
	public Vector3 rotationOffSet;
	public float rotationDamping;
	public float heightDamping;
	public Transform target;
	public bool islevelFial;
	
	/// <summary>
	/// Swipe rectangle bounds in screen pixels; the serialized values are replaced in Start and
	/// Resetcam.
	/// </summary>
	[SerializeField] float XTouchSwipeLowerLimit;
	[SerializeField] float XTouchSwipeHighrLimit;
	[SerializeField] float YTouchSwipeLowerLimit;
	[SerializeField] float YTouchSwipeHigherLimit;



    

    TouchPhase _touchPhaseInScreen;     
	bool _bIsTouch;                     
	Vector3 _touchPosInScreen = Vector3.zero;

	float mf_TimerForCameraChange;
    float mf_TargetTimerForCameraChange = 1;

	int _icurrentInitialCamera;

	//we'll use this for free hand 
	Vector3 mv_InitialPos = Vector3.zero;
	/// <summary>
	/// Scales a per-frame drag in pixels into offset units; with 0.1, a 30-pixel move gives an
	/// offset of 3 before decay.
	/// </summary>
	[SerializeField] float mf_FreeHandResponse = 0.1f;
	//

	//for Drive response 
	Vector3 _startTouchPoint = Vector3.zero;
	Vector3 _currentTouchPoint = Vector3.zero;
	//So the car only turns a certain amount in 1 direction 
	float limitOnDirection = 20;

	

	bool isSingleTouch=false;
    public static CraneCameraControl obj;

	float xDiff;
	float yDiff;
	float xOffset;
	float yOffset;
    /// <summary>
    /// Finding the target here sets it before the first LateUpdate; FindGameObjectWithTag returns
    /// null when no object has the tag, so reading .transform then throws.
    /// </summary>
    void Awake()
    {
        TargetGet();

    }
    // Use this for initialization
    void Start()
    {
        // obj is assigned only here, so it stays null until this component's Start has run.
        obj = this;
		// The rectangle spans x from a third to half of the screen width and y from an eighth to
		// nine tenths of the height; on 1920x1080 that is x 640–960 and y 135–972.
		XTouchSwipeLowerLimit = Screen.width/3f;
		XTouchSwipeHighrLimit = Screen.width-Screen.width/2f;
		YTouchSwipeLowerLimit = Screen.height/8f;
		YTouchSwipeHigherLimit = Screen.height-Screen.height/10f;
        islevelFial = false;
    }


    public void TargetGet()
    {
        target = GameObject.FindGameObjectWithTag("Vehicle").transform;
    }

  
	public void Resetcam()
	{
		XTouchSwipeLowerLimit = Screen.width/3f;
		XTouchSwipeHighrLimit = Screen.width-Screen.width/2f;
		YTouchSwipeLowerLimit = Screen.height/8f;
		YTouchSwipeHigherLimit = Screen.height-Screen.height/10f;
        islevelFial = false;
	}


    void CheckForTouch()
    {
        if (Input.touchCount > 0)
        {

            Touch[] myTouches = Input.touches;

            // Only the first touch is tracked; a new Began is ignored until the latched touch has
            // ended or been cancelled, and Stationary is stored as Moved.
            if (myTouches[0].phase == TouchPhase.Began && !_bIsTouch)
            {
                _bIsTouch = true;

                _touchPhaseInScreen = TouchPhase.Began;
                _touchPosInScreen = myTouches[0].position;
            }
            else if ((myTouches[0].phase == TouchPhase.Ended || myTouches[0].phase == TouchPhase.Canceled))
            {
                if (_bIsTouch)
                {
                    _bIsTouch = false;

                    _touchPhaseInScreen = TouchPhase.Ended;
                    _touchPosInScreen = myTouches[0].position;
                }

            }
            else if ((myTouches[0].phase == TouchPhase.Stationary || myTouches[0].phase == TouchPhase.Moved))
            {
                if (_bIsTouch)
                {
                    _touchPhaseInScreen = TouchPhase.Moved;
                    _touchPosInScreen = myTouches[0].position;
                }
            }
        }
        
    }

   

    
    /// <summary>
    /// Input is handled before placement so new offsets apply this frame; LateUpdate runs after
    /// every Update, so the target has already moved.
    /// </summary>
    void LateUpdate()
    {
		OnFreeHandModeTouch();
		UpdateCameraPositionOnLateUpdateForDriverView();
        
      
    }
	void OnFreeHandModeTouch(){

		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began)
			{
				// A drag starts only if it begins inside the rectangle; any touch count other than
				// one ends it.
				if(Input.mousePosition.x > XTouchSwipeLowerLimit && Input.mousePosition.x < XTouchSwipeHighrLimit && Input.mousePosition.y > YTouchSwipeLowerLimit && Input.mousePosition.y < YTouchSwipeHigherLimit){
					mv_InitialPos = touch.position;
					isSingleTouch = true;
				}
				
			}
			else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				isSingleTouch = false;
			}
		}
		else
		{
			isSingleTouch = false;
		}

		if(isSingleTouch)
		{

			// Each delta is taken against last frame's position, so the offset follows drag speed.
			// A delta of 0.001 or less leaves the old offset in place to keep decaying.
			xDiff = Input.mousePosition.x - mv_InitialPos.x;
			yDiff = Input.mousePosition.y - mv_InitialPos.y;
			mv_InitialPos = Input.mousePosition;
			if(Mathf.Abs(xDiff) > 0.001f)
			{
				
				xOffset = xDiff * mf_FreeHandResponse;
			}
			if(Mathf.Abs(yDiff) > 0.001f)
			{
				
				yOffset = yDiff * mf_FreeHandResponse;
			}
		}


		// Offsets lose 10% every frame, even with no finger down, so an offset of 3 applies 2.7,
		// then 2.43, then 2.19.
		xOffset*=0.9f;
		yOffset*=0.9f;
		rotationOffSet.x-=yOffset;
		rotationOffSet.y-=xOffset;
		// Zeroing x keeps vertical drag out of pitch; it only lowers the height, clamped to
		// 3.5–10. Height 8 with a 50-pixel upward drag at response 0.1 gives 5 × 0.9 = 4.5 and
		// clamps to 3.5.
		rotationOffSet.x = 0;
		height-=yOffset;
		height = Mathf.Clamp(height, 3.5f,10);
		rotationOffSet.x = clampAngles(rotationOffSet.x);
		rotationOffSet.y = clampAngles(rotationOffSet.y);
	}

	/// <summary>
	/// Makes one ±360 correction only beyond ±360: 370 becomes 10 and -365 becomes -5.
	/// </summary>
	float clampAngles(float val){
		if(val > 360){val -= 360;} 
		if(val < -360){val += 360;}
		return val;
	}

    /// <summary>
    /// Began records the start and zeroes the offset, Ended or Canceled zeroes all three vectors,
    /// and Moved outside the rectangle is ignored.
    /// </summary>
    void OnDriverModeTouch(TouchPhase _phase, Vector3 _touchPos)
    {
        if (_phase == TouchPhase.Began)
        {
            rotationOffSet = Vector3.zero;
            _startTouchPoint = _touchPos;

        }
        else if ((_phase == TouchPhase.Ended || _phase == TouchPhase.Canceled))
        {
            rotationOffSet = Vector3.zero;
            _startTouchPoint = Vector3.zero;
            _currentTouchPoint = Vector3.zero;
        }
        else if (_phase == TouchPhase.Moved)
        {
                        
			if(_touchPos.x < XTouchSwipeLowerLimit || _touchPos.x > XTouchSwipeHighrLimit || _touchPos.y < YTouchSwipeLowerLimit || _touchPos.y > YTouchSwipeHigherLimit){
				return;
			}
				
            _currentTouchPoint = _touchPos;
            rotationOffSet= _currentTouchPoint- _startTouchPoint;
            rotationOffSet.x = rotationOffSet.x / 10;//set sensitivity
            // The y offset is the clamped x value: a 300-pixel move right gives x 30 and y 20.
            rotationOffSet.y = Mathf.Clamp(rotationOffSet.x, -limitOnDirection, limitOnDirection);
        }
    }
	int degrees = 40;
	void UpdateCameraPositionOnLateUpdateForDriverView()
	{
        //Camera Control for driver view
        if (!target)
        {
            return;
        }
        if (!islevelFial)
        {
            float wantedRotationAngle = target.eulerAngles.y - rotationOffSet.y;
            float wantedRotationAngleForX = target.eulerAngles.x + rotationOffSet.x;
            float wantedHeight = target.position.y + height;

            Vector3 currentAngles = transform.eulerAngles;
            float currentRotationAngle = currentAngles.y;
            float currentRotationAngleForX = currentAngles.x;
            float currentHeight = transform.position.y;

            // The lerp factor is damping × deltaTime; heightDamping 2 at 60 fps closes about 3% of
            // the gap per frame.
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);


            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            currentRotationAngleForX = Mathf.LerpAngle(currentRotationAngleForX, wantedRotationAngleForX, rotationDamping * Time.deltaTime);

            // Only the lerped yaw places the camera; LookAt then sets the whole rotation.
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            transform.position = target.position;

            transform.position = transform.position + currentRotation * new Vector3(0, 0, -distance);

            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            transform.LookAt(target);
        }
        else if(islevelFial)
        {
            
            // Turning about a vertical axis through the target keeps the radius and height.
            transform.RotateAround(target.position, Vector3.up, degrees * Time.deltaTime);
            transform.LookAt(target);
        }
	}
}
