/*
 * Turns touches on on-screen GUI textures into the static motorInput and steerInput values. Each
 * held frame moves them by 0.04, and they are capped to the range -1 to 1. Start spawns the bike.
 * When a useAccelerometer.txt file exists in persistent data, Start also hides the left and right
 * buttons, so steering comes from device tilt instead. Update swaps between the depth 2 and depth
 * 3 cameras and sets the static effect flag from the slow-time button. It disables the KGFTouch
 * component while a control is held and re-enables it when a touch ends.
 */
using UnityEngine;
using System.IO;

// a script to check for touches on the interface and to assign them to control the car

public class CarRemoteControlC : MonoBehaviour
{

    public GUITexture leftGuiTexture;
    public GUITexture rightGuiTexture;
    public GUITexture accelerateGuiTexture;
    public GUITexture backGuiTexture;
    public GUITexture cameraSwithGuiTexture;
    public GUITexture slowTimeCarTexture;
    public float leftRight;
    public float accelDecel;
    /// <summary>
    /// Stays between -1 and 1 because of the caps in Update.
    /// </summary>
    public static float motorInput; //accelerate or decelerate
    public static float steerInput; //left or right
	private bool notOnScreenControls;
	public	static bool effect;
	private	Camera depth2Camera;
	private	Camera depth3Camera;
	public	GameObject touchElement;
    public GameObject bikeToInstantiate;    // bike introdution

    private Camera[] cameras;

    private KGFTouch touchELEM;

    void Start() {

        Object.Instantiate(bikeToInstantiate, new Vector3(358.0773f, 5.081829f, -238.7616f), Quaternion.identity);
        // Only the file's existence matters; its contents are never read.
        if (File.Exists(Application.persistentDataPath + "/useAccelerometer.txt"))
        {
            notOnScreenControls = true;
        }
        touchELEM = touchElement.GetComponent<KGFTouch>();
        if(notOnScreenControls) {
            // Keeps the back button's y and size and sets its x inset to minus the screen width
            // over 1.6, so on a 1600-pixel-wide screen it becomes -1000.
            backGuiTexture.pixelInset = new Rect((float)-(Screen.width/1.6),backGuiTexture.pixelInset.y,backGuiTexture.pixelInset.width,backGuiTexture.pixelInset.height);
            leftGuiTexture.active = false;
            rightGuiTexture.active = false;
        }
	}

    /// <summary>
    ///  Esc main menu
    /// </summary>
    void Update() 
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel(0);
            }
        }

		// depth2Camera is only assigned in the else branch, so this swap relies on the camera
		// search having already run on an earlier frame.
		if( Input.GetMouseButtonUp(0) && cameraSwithGuiTexture && cameraSwithGuiTexture.HitTest( Input.mousePosition ) ) {
			if( depth2Camera.active ) {
				depth2Camera.gameObject.SetActive(false);
				depth3Camera.gameObject.SetActive(true);
			}else {
				depth3Camera.gameObject.SetActive(false);
				depth2Camera.gameObject.SetActive(true);					
			}
		}
		else {
			// Runs once, on the first frame without a camera-button release; the depth 2 camera
			// starts disabled so the depth 3 view is shown.
			if ( cameras == null ) {
				// find cameras depth 2 and 3
				cameras = Camera.allCameras;
				for ( int i = 0; i < cameras.Length; i++ ) {
					if ( cameras[i].depth == 2.0f ) {
						depth2Camera = cameras[i];
						depth2Camera.gameObject.SetActive(false);
					}
					if ( cameras[i].depth == 3.0f ) {
						depth3Camera = cameras[i];
                    }
                }
            }
        }


        if (notOnScreenControls)
        {
	        // In tilt mode steerInput is overwritten every frame, so a zero set when a touch is
	        // released lasts only until the next frame.
	        steerInput = Input.acceleration.x;
        }

		for (var i = 0; i < Input.touchCount; i++) {
			//check if button for slow time effect is touched
            if ( slowTimeCarTexture.HitTest( Input.GetTouch(i).position ) ) {
				// effect stays true until some touch ends or is cancelled.
				touchELEM.enabled = false;
				effect = true;
            }


		        
			if (Input.GetTouch(i).phase != TouchPhase.Ended && Input.GetTouch(i).phase != TouchPhase.Canceled) {
                if (accelerateGuiTexture.HitTest(Input.GetTouch(i).position)) {
					touchELEM.enabled = false;
					
						// About 25 held frames bring accelDecel to 1. Float steps can leave it
						// slightly above 1, which is why motorInput is capped below.
						if(accelDecel<1){
							accelDecel+=0.04f;
						}					
                    if (accelDecel > 1)
                    {
                        motorInput = 1;
                    }else{
                        motorInput = accelDecel;
                    }
                }
                if (!notOnScreenControls){
                    
                    if (leftGuiTexture.HitTest(Input.GetTouch(i).position))
                    {
						// Steering ramps the same way, so 10 held frames give leftRight about
						// -0.4.
						if(leftRight>-1){
							leftRight-=0.04f;
						}
						touchELEM.enabled = false;						
                        if (leftRight < -1)
                        {
                            steerInput = -1;
                        }else{
                            steerInput = leftRight;
                        }
                    }
                }

                if (!notOnScreenControls){
                    if (rightGuiTexture.HitTest(Input.GetTouch(i).position))
                    {
						if(leftRight<1){
							leftRight+=0.04f;
						}
						touchELEM.enabled = false;						
                        if (leftRight > 1)
                        {
                            steerInput = 1;
                        }else{
                            steerInput = leftRight;
                        }
                    }
                }
                if (backGuiTexture.HitTest(Input.GetTouch(i).position))
                {
					touchELEM.enabled = false;	
						if(accelDecel>-1){
							accelDecel-=0.04f;
						}					
                    if (accelDecel < -1)
                    {
                        motorInput = -1;
                    }else{
                        motorInput = accelDecel;
                    }
                }
			}
			else {
                // Releasing any touch resets throttle and time scale. Steering is kept if the
                // released touch was on the gas or back button, so letting go of throttle doesn't
                // straighten the wheels.
                touchELEM.enabled = true;
                if (!accelerateGuiTexture.HitTest(Input.GetTouch(i).position) &&
		        	!backGuiTexture.HitTest(Input.GetTouch(i).position))
                {
		        	steerInput = 0;
					leftRight = 0;
                }

				motorInput = 0;
				accelDecel = 0;

                    Time.timeScale = 1;
                    effect = false;
                }			
        }
		
	}

    void OnGUI() {
        // Setting the skin to null each GUI pass makes Unity draw with its default skin.
        GUI.skin = null;
    }
}
