/*
 * Maps on-screen buttons, a throttle slider and a joystick to one vehicle that switches between
 * car and aeroplane modes. Input handlers store values in shared fields and call updateInput,
 * which copies them to the car or the plane user-control script, depending on carControlMode.
 * carControlChange flips the mode, swapping the enabled scripts, child models, rigidbody physics
 * and UI control groups. Two repeating invokes turn a speedometer needle and lock the swap button
 * while the plane flies above effectiveHeight. LoadScriptassets must run before any handler, since
 * every handler uses the components it caches.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Mcontroll : MonoBehaviour {

    GameObject MainPlayer;
    CarGameplay carGamePlay;
    UnityStandardAssets.Vehicles.Aeroplane.AeroplaneUserControl4Axis aeroPlaneUserController;
    UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController aeroPlaneController;
    UnityStandardAssets.Vehicles.Car.CarUserControl carUserController;
    UnityStandardAssets.Vehicles.Car.CarController carController;
    UnityStandardAssets.Vehicles.Car.CarAudio carAudio;



    [SerializeField]
    private WheelCollider[] carWheel;
    [SerializeField]
    private GameObject[] gameControl;
  
    /// <summary>
    /// Latest input values, set by the handlers and pushed out by updateInput.
    /// </summary>
    private float moveCar;
    private float handbrake_value;
    private float steerangle;
    private float pitch;
    private float throttle;
    private int controllNumber;
    [HideInInspector]
    public bool carControlMode;
    private bool controle_active;
    /// <summary>
    /// Direction used by AccDown: true gives full throttle forward, false gives -0.5 reverse;
    /// RevDown toggles it.
    /// </summary>
    private bool forward = true;
    private bool takeOff;
    /// <summary>
    /// Altitude threshold that CheckHight uses to detect takeoff and to lock or unlock the swap
    /// button.
    /// </summary>
    private float effectiveHeight=5f;



    //Reference to swp button
    [SerializeField]
    private Button controlSwap;
    //reference to speedometer 
    [SerializeField]
    private RectTransform speedoMeter;

    void Start()
    {
        // Vehicle components are looked up at once, so the control handlers can use them from the start.
        LoadScriptassets();
        // Height checks start after 5 s and repeat every 0.2 s; the speedometer starts after 3 s
        // and repeats every 0.1 s. Both are called by method name, so renaming those methods
        // breaks these calls.
        InvokeRepeating("CheckHight",5f,0.2f);
        InvokeRepeating("updateSpeedoMeter", 3f, 0.1f);

        // Starts in car mode; the first carControlChange call switches to the plane.
        carControlMode =true;
		
    }


    void LoadScriptassets()
    {
        // The vehicle comes from the GamePlay on this object and must carry all six components
        // read below.
        MainPlayer = GetComponent<GamePlay>().PlayerVehicle;
        aeroPlaneUserController = MainPlayer.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneUserControl4Axis>();
        aeroPlaneController = MainPlayer.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>();

        carUserController = MainPlayer.GetComponent<UnityStandardAssets.Vehicles.Car.CarUserControl>();
        carController = MainPlayer.GetComponent <UnityStandardAssets.Vehicles.Car.CarController> ();
        carAudio= MainPlayer.GetComponent<UnityStandardAssets.Vehicles.Car.CarAudio>();
        carGamePlay = MainPlayer.GetComponent<CarGameplay>();
    }
 
   

    public void carControlChange()
    {
        // Does nothing while CheckHight has locked the button, that is while the plane is above
        // effectiveHeight after takeoff.
        if (!controlSwap.interactable) return;
		// Components are set from the flag before it flips: leaving car mode (true) enables the
		// plane scripts and disables the car scripts, and the reverse.
		aeroPlaneController.enabled=carControlMode;
		aeroPlaneUserController.enabled=carControlMode;
        carUserController.enabled = !carControlMode;
        carController.enabled = !carControlMode;
        carAudio.enabled = !carControlMode;
        carControlMode = !carControlMode;
        // _fadeObjectInOut receives the new mode.
        carGamePlay._fadeObjectInOut(carControlMode);
        // The car script being enabled now means the new mode is car.
        if (carUserController.enabled == true)
        {
            // Child 0 is the car model and child 1 the plane model; the car gets mass 1000 and
            // drag 1, the plane mass 10 with low drag.
            MainPlayer.transform.GetChild(1).gameObject.SetActive(false);
            MainPlayer.transform.GetChild(0).gameObject.SetActive(true);
            MainPlayer.GetComponent<Rigidbody>().mass = 1000;
            MainPlayer.GetComponent<Rigidbody>().drag = 1f;
            MainPlayer.GetComponent<Rigidbody>().angularDrag = 1;
            // Controls 0, 1 and 3 are shown in car mode; control 2, the throttle slider, is shown
            // only in plane mode.
            gameControl[0].SetActive(true);
            gameControl[1].SetActive(true);
            gameControl[2].SetActive(false);
            gameControl[3].SetActive(true);
            

        }
        else
        {
            gameControl[0].SetActive(false);
            gameControl[1].SetActive(false);
            gameControl[2].SetActive(true);
            gameControl[3].SetActive(false);
            gameControl[2].GetComponent<Slider>().value = 0;
            MainPlayer.transform.GetChild(0).gameObject.SetActive(false);
            MainPlayer.transform.GetChild(1).gameObject.SetActive(true);
            MainPlayer.GetComponent<Rigidbody>().mass = 10f;
            MainPlayer.GetComponent<Rigidbody>().drag = .02f;
            MainPlayer.GetComponent<Rigidbody>().angularDrag = .09f;
            
        }
        Debug.Log(controle_active);


    }

    public void controlActiceStat(bool n)
    {
        carUserController.controle_active = n;

    }

    public void AccDown(BaseEventData eventData)
    {
        // Reverse gives half power backwards; forward gives full power and releases the handbrake.
        if (forward == false)
        {
            moveCar = -0.5f;
            throttle = -0.5f;
        }
        else
        {
            moveCar = 1;
            handbrake_value = 0;
            throttle = 1;
        }

		// moveCar goes to the car script directly and again through updateInput; in plane mode
		// only throttle is used.
		carUserController.moveCar = moveCar;
        updateInput();

    }
    public void AccUp(BaseEventData eventData)
    {
        if (carControlMode)
        {
            // In car mode releasing the pedal leaves a small negative handbrake value; only a
            // positive value counts as air brakes being on in plane mode.
            handbrake_value = -0.001f;

        }
        moveCar = 0f;
        throttle = 0f;
        updateInput();
    }

    public void SliderUpdate()
    {
        // Plane throttle is the slider value, taken as is.
        throttle = gameControl[2].GetComponent<Slider>().value;
        updateInput();
    }

    /// <summary>
    /// Only flips direction; it takes effect on the next AccDown, so a pedal already held keeps its
    /// old direction.
    /// </summary>
    public void RevDown(BaseEventData eventData)
    {
        if (forward == false)
        {
            forward = true;

        }
        else
        {
            forward = false;
        }

    }
    public void LeftDown(BaseEventData eventData)
    {
        steerangle = -1;
        updateInput();
    }

    public void LeftUp(BaseEventData eventData)
    {
        steerangle = 0;
        updateInput();
    }

    public void RightDown(BaseEventData eventData)
    {
        steerangle = 1;
        updateInput();
    }
    /// <summary>
    /// In plane mode any positive handbrake value turns the air brakes on.
    /// </summary>
    public void BrakeDown(BaseEventData eventData)
    {
       handbrake_value = 1;
        updateInput();
    }
    public void BrakeUp(BaseEventData eventData)
    {
        handbrake_value = 0;
        updateInput();
    }


    void OnEnable()
    {
        // Subscribes to static joystick events; OnDisable and OnDestroy both unsubscribe, and
        // removing a handler twice does nothing.
        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
    }

    void OnDisable()
    {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }
    void OnDestroy()
    {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }


    void On_JoystickMoveEnd(MovingJoystick move)
    {
        // Only the joystick with this name drives steering and pitch; ending its move centres
        // both.
        if (move.joystickName == "Move_Turn_Joystick")
        {
            steerangle = 0;
            pitch = 0;
            updateInput();

        }
    }

    void On_JoystickMove(MovingJoystick move)
    {
        if (move.joystickName == "Move_Turn_Joystick")
        {
        
            // Joystick x steers the car or rolls the plane; y is pitch, used only in plane mode.
            steerangle = move.joystickAxis.x;
            pitch = move.joystickAxis.y;

            updateInput();
        }
        
    }

    void updateInput()
    {
        // Values for the inactive mode stay stored and reach the other script only on the next
        // input after a swap.
        if (carControlMode)
        {
            carUserController.moveCar = moveCar;
            carUserController.steerangle = steerangle;
            carUserController.handbrake = handbrake_value;
        }
        else
        {
			aeroPlaneUserController._Roll = steerangle;
			aeroPlaneUserController._Throttle = throttle;
			aeroPlaneUserController._pitch = pitch;
			if (handbrake_value>0) 

				aeroPlaneUserController._AirBrakes = true;
			
			else 
				aeroPlaneUserController._AirBrakes = false;

        }

    }


    public void updateSpeedoMeter()
    {
        if (carControlMode)
        {

            // Needle angle is -180 degrees times the car's v, so v = 0.5 gives -90; in plane mode
            // it is -270 times throttle. Slerp clamps t at 1, so once Time.time passes 20 s the
            // needle jumps straight to the target.
            Quaternion quart = Quaternion.Euler(speedoMeter.rotation.eulerAngles.x, 0f, -180f * (carUserController.v));
            speedoMeter.rotation = Quaternion.Slerp(speedoMeter.rotation, quart, Time.time * 0.05f);
        }
        else
        {
            Quaternion quart = Quaternion.Euler(speedoMeter.rotation.eulerAngles.x, 0f, -270f * (aeroPlaneController.Throttle));
            speedoMeter.rotation = Quaternion.Slerp(speedoMeter.rotation,quart , Time.time * 0.05f);
        }

    }

    public void CheckHight()
    {
        // takeOff latches true the first time altitude exceeds effectiveHeight and is never reset
        // here. After that the button is locked above 5 and unlocked below; at exactly 5, or
        // before the first takeoff, it is left as it is.
        if (!takeOff && aeroPlaneController.Altitude > effectiveHeight)
        {
            takeOff = true;
        }

        if (aeroPlaneController.Altitude > effectiveHeight && takeOff)
        {
           
            controlSwap.interactable = false;

        }
        else if (aeroPlaneController.Altitude < effectiveHeight && takeOff)
        {
            
            controlSwap.interactable = true;
        }
    }



}
