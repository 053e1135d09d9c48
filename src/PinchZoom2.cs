/*
 * Controls the orthographic map camera with pinch or scroll-wheel zoom toward the touch or cursor,
 * one-finger or mouse-drag panning scaled to the zoom, a clamp to the area visible at start, and
 * tap detection that forwards a map click. Each frame, Update first reacts to the previous frame's
 * action flag: it swaps detail overlays at a zoom threshold and reports the size to the game
 * script. It then runs the touch handlers, which set actionEnCours, onpress, onpanOrOnZoom and
 * compteurPan, and finally pushes the camera back in bounds. A tap counts as a click only when the
 * press landed on a map collider outside any UI element.
 */
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PinchZoom2 : MonoBehaviour
{

    #region Public variables

    [SerializeField]float orthoZoomSpeed = 0.25f; // The rate of change of the orthographic size in orthographic mode
    float minZoom = 0.5f;
    /// <summary>
    /// At or below this orthographic size, the four detailed overlays replace Zoom1.
    /// </summary>
    float minZoomApparitionZoom2=1.75f;
    [SerializeField]
    public static bool isPanning = false;  // Is the Camera panning
    public GameObject Zoom1;
    public GameObject ZoomA;
    public GameObject ZoomB;
    public GameObject ZoomC;
    public GameObject ZoomD;
    public MapColoredClickable PlanColoredScript;

    #endregion




    #region Private variables
    float orthoCamSize;			//Orthographic Camera Size
    [SerializeField]float panSpeed = -1f;				//Pan speed for user
    Vector3 camPos;				//Camera Position
    /// <summary>
    /// Taken from the starting size, so the camera can never zoom out past its initial view.
    /// </summary>
    float maxZoom;				// Max zoom of cam
    public float ScreenWidth;
    public float ScreenHeight;
    public float SideMenuWidth;
    public float topRightX;

    bool isZooming;             //Is the Camera zooming
    float cameraOrthographicSizeInitial;
    Vector3 bottomLeft;
    Vector3 topRight;
    float cameraMaxY;
    float cameraMinY;
    float cameraMaxX;
    float cameraMinX;
    /// <summary>
    /// Pan speed at the starting size; it is negative, so the camera moves opposite to the drag and
    /// the content follows the finger or cursor.
    /// </summary>
    float panSpeedInitial = -1F;
    float deplacementX;
    float deplacementY;
    float ladistancedePann;
    float debutLancemenbt;
    #endregion

    public Text textDebug;

    public Camera camera; 			// Used to access camera properties

    Transform thisTransform;

    private void Awake()
    {
        thisTransform = gameObject.transform;

    }

    /// <summary>
    /// Records the world rectangle seen at start as the pan bounds; because zoom is capped at the
    /// starting size, the view always fits inside it. With SideMenuWidth at 0, the right edge is
    /// the full screen width.
    /// </summary>
    private void Start()
    {
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;
        SideMenuWidth = 0;
        topRightX = (ScreenWidth - SideMenuWidth);

        isPanning = false;
        isZooming = false;
        maxZoom = Camera.main.orthographicSize;
        orthoCamSize = maxZoom;							//sets initial orthographic camera size to the Camera main size
        camPos = Camera.main.transform.position;		//sets camera position to the Camera main position

        cameraOrthographicSizeInitial = camera.orthographicSize;

        topRight = camera.ScreenToWorldPoint(new Vector3(topRightX, camera.pixelHeight, -transform.position.z));
        bottomLeft = camera.ScreenToWorldPoint(new Vector3(0, 0, -transform.position.z));

        cameraMaxX = topRight.x;
        cameraMaxY = topRight.y;

        cameraMinX = bottomLeft.x;
        cameraMinY = bottomLeft.y;
    }



    bool onpress = false;
    bool onpanOrOnZoom = false;

    /// <summary>
    /// True when any UI raycaster reports a hit under the current mouse position.
    /// </summary>
    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();

        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        return results.Count > 0;
    }

    float deltatime = 0.0f;

    public GameItselfScript gameitself;

    /// <summary>
    /// Set by the input handlers during one frame and read by Update on the next, which clears it
    /// before input runs again.
    /// </summary>
    public static bool actionEnCours = false;

    void Update()
    {
        if (GameItselfScript.instance.gameObject.activeSelf)
        {
            // Reacts to the action flagged in the previous frame. At size 1.75 or below the four
            // detailed overlays show, and above it only Zoom1 shows; the pinch hint is hidden once
            // the size drops under 3.
            if (actionEnCours)
            {
                if (Camera.main.orthographicSize <= minZoomApparitionZoom2)
                {
                    Zoom1.SetActive(false);
                    ZoomA.SetActive(true);
                    ZoomB.SetActive(true);
                    ZoomC.SetActive(true);
                    ZoomD.SetActive(true);
                }
                else
                {
                    Zoom1.SetActive(true);
                    ZoomA.SetActive(false);
                    ZoomB.SetActive(false);
                    ZoomC.SetActive(false);
                    ZoomD.SetActive(false);
                }

                gameitself.changesizeCamera(Camera.main.orthographicSize);
                if (GameItselfScript.instance.PinchToZoomGameObject.activeSelf && Camera.main.orthographicSize < 3)
                {
                    GameItselfScript.instance.PinchToZoomGameObject.SetActive(false);
                }
            }
            // Cleared before input is read, so only this frame's handlers can set it for the next
            // frame.
            actionEnCours = false;

            // Once zoomUnityEditor has run it sets unityeditor, and from then on touch input is no
            // longer read here.
            if (!unityeditor)
            {
                zoomPhones();



            }

            // Runs after input, so a zoom or pan that exposes area outside the start view is
            // corrected in the same frame.
            CheckIfoutOfBoundCamera();

        }
    }

    bool unityeditor = false;


    /// <summary>
    /// Each frame the wheel moves, it steps the size by 0.25 and shifts the camera toward the
    /// cursor on zoom in, or away on zoom out. The shift is the cursor's offset from the screen
    /// centre divided by four times the new size: a cursor 2 units right with a new size of 2 gives
    /// 0.25 units. The size test runs before the step, so the clamp then keeps the size between 0.5
    /// and maxZoom. Without a zoom this frame, the mouse pans instead.
    /// </summary>
    private void zoomUnityEditor()
    {
        unityeditor = true;
        isZooming = false;

        Vector3 Position3Dbefore = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, camera.transform.position.z));
        Vector3 Position3DCamePoint = camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, camera.transform.position.z));


        Vector3 newposcam = Position3DCamePoint;
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && Camera.main.orthographicSize > minZoom)
        {
            isZooming = true;
            camera.orthographicSize -= 0.25f;

            newposcam = new Vector3(transform.position.x + (Position3Dbefore.x - Position3DCamePoint.x) / (camera.orthographicSize * 4), transform.position.y + (Position3Dbefore.y - Position3DCamePoint.y) / (camera.orthographicSize * 4), transform.position.z);
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0 && Camera.main.orthographicSize < maxZoom)
        {
            isZooming = true;
            camera.orthographicSize += 0.25f;
            newposcam = new Vector3(transform.position.x + (-Position3Dbefore.x + Position3DCamePoint.x) / (camera.orthographicSize * 4), transform.position.y + (-Position3Dbefore.y + Position3DCamePoint.y) / (camera.orthographicSize * 4), transform.position.z);
        }

        if (isZooming)
        {
            transform.position = newposcam;
            camera.orthographicSize = Mathf.Clamp(camera.orthographicSize, minZoom, maxZoom);
        }



        if (!isZooming)
        {
            touchForPannUnityMOUSE();
        }
        else
        {
            onpress = false;
            onpanOrOnZoom = true;
            actionEnCours = true;
        }

        // Keeps drag speed proportional to zoom: at half the starting size, panSpeed is -0.5.
        panSpeed = panSpeedInitial * camera.orthographicSize / cameraOrthographicSizeInitial;
    }

    int compteurPan = 0;
    private bool MouseCOnsistenlyPressed = false;


    /// <summary>
    /// With two touches, fingers spreading apart zoom in by one 0.25 step centred on their
    /// midpoint, and fingers closing zoom out, however large the pinch. Pan speed is then rescaled
    /// with an extra 0.4 factor. Any other touch count falls through to panning and tap handling.
    /// </summary>
    private void zoomPhones()
    {

        if (Input.touchCount == 2)          //if on phone touching screen with 2 fingers
        {
            isZooming = false;

            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

            // Previous distance minus current distance, which is negative when the fingers spread
            // apart.
            float difference = prevMagnitude - currentMagnitude;

            Vector3 TouchZeroInWorldPoint = new Vector3(touchZero.position.x, touchZero.position.y, 0);
            Vector3 TouchOneInWorldPoint = new Vector3(touchOne.position.x, touchOne.position.y, 0);

            TouchZeroInWorldPoint = camera.ScreenToWorldPoint(TouchZeroInWorldPoint);
            TouchOneInWorldPoint = camera.ScreenToWorldPoint(TouchOneInWorldPoint);


            Vector3 TouchBetweenInWorldPoints = (TouchZeroInWorldPoint + TouchOneInWorldPoint) / 2f;
            Vector3 Position3DCamePoint = camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, camera.transform.position.z));


            Vector3 newposcam = Position3DCamePoint;
            if (difference < 0 && Camera.main.orthographicSize > minZoom)
            {
                isZooming = true;
                camera.orthographicSize -= 0.25f;  // zoom in system

                newposcam = new Vector3(transform.position.x + (TouchBetweenInWorldPoints.x - Position3DCamePoint.x) / (camera.orthographicSize * 4), transform.position.y + (TouchBetweenInWorldPoints.y - Position3DCamePoint.y) / (camera.orthographicSize * 4), transform.position.z);
            }
            if (difference > 0 && Camera.main.orthographicSize < maxZoom)
            {
                isZooming = true;
                camera.orthographicSize += 0.25f;


                newposcam = new Vector3(transform.position.x + (-TouchBetweenInWorldPoints.x + Position3DCamePoint.x) / (camera.orthographicSize * 4), transform.position.y + (-TouchBetweenInWorldPoints.y + Position3DCamePoint.y) / (camera.orthographicSize * 4), transform.position.z);
            }

            if (isZooming)
            {
                transform.position = newposcam;
                camera.orthographicSize = Mathf.Clamp(camera.orthographicSize, minZoom, maxZoom);
            }


            panSpeed = panSpeedInitial * camera.orthographicSize / cameraOrthographicSizeInitial * 0.4f;

            actionEnCours = true;
            onpanOrOnZoom = true;
            onpress = false;
            // Pinch frames are counted together with pan frames in compteurPan, which
            // simpleTapPhone checks when all touches end.
            compteurPan += 1;
        }
        else
        {
            touchForPannPhone();
        }

    }

    /// <summary>
    /// While the button is held, it moves the camera by the mouse axes times panSpeed, but only on
    /// frames where both components differ from the previous frame's; otherwise it probes the map
    /// for a press. On release, if the button had been held, the tap logic runs.
    /// </summary>
    private void touchForPannUnityMOUSE()
    {

        if (Input.GetMouseButton(0))
        {
            MouseCOnsistenlyPressed = true;

            float valeurX = Input.GetAxis("Mouse X") * panSpeed;
            float valeurY = Input.GetAxis("Mouse Y") * panSpeed;

            if (deplacementX != valeurX && deplacementY != valeurY)
            {

                ladistancedePann += Vector2.Distance(new Vector2(valeurX, valeurY), thisTransform.position);

                thisTransform.Translate(valeurX, valeurY, 0);

                deplacementX = valeurX;
                deplacementY = valeurY;

                actionEnCours = true;
                onpanOrOnZoom = true;
                onpress = false;

                // Keeps the time of the first pan frame; simpleTapPhone turns it into the time
                // elapsed since the pan began.
                if (deltatime == 0)
                {
                    deltatime = Time.time;
                }
            }

            else
            {
                verifiePressionSurCarte(false);


            }
        }
        else
        {

            if (ladistancedePann != 0)
            {
                ladistancedePann = 0;
            }
            actionEnCours = false;

            if (MouseCOnsistenlyPressed)
            {
                simpleTapPhone();
            }
            MouseCOnsistenlyPressed = false;


        }
    }

    /// <summary>
    /// Moves the camera by half the two touches' world midpoint, divided by the sum of the current
    /// and starting sizes, and flags the frame as a zoom.
    /// </summary>
    void touchForPhoneWhileZoomingCenter()
    {
        actionEnCours = true;
        onpanOrOnZoom = true;
        onpress = false;


        Touch touchZero = Input.GetTouch(0);
        Touch touchOne = Input.GetTouch(1);

        Vector3 TouchZeroInWorldPoint = new Vector3(touchZero.position.x, touchZero.position.y, 0);
        Vector3 TouchOneInWorldPoint = new Vector3(touchOne.position.x, touchOne.position.y, 0);

        TouchZeroInWorldPoint = camera.ScreenToWorldPoint(TouchZeroInWorldPoint);
        TouchOneInWorldPoint = camera.ScreenToWorldPoint(TouchOneInWorldPoint);

        Vector3 TouchBetweenInWorldPoints = (TouchZeroInWorldPoint + TouchOneInWorldPoint) / 4f;

        float deplacementEnX = TouchBetweenInWorldPoints.x / (camera.orthographicSize + cameraOrthographicSizeInitial);
        float deplacementEnY = TouchBetweenInWorldPoints.y / (camera.orthographicSize + cameraOrthographicSizeInitial);



        thisTransform.Translate(deplacementEnX, deplacementEnY, 0);
    }




    /// <summary>
    /// A moving single touch pans with the mouse axes and counts a pan frame. Every other frame,
    /// including touch begin, stationary and release, goes to the tap logic.
    /// </summary>
    void touchForPannPhone()
    {

        if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {

            if (deltatime == 0)
            {
                deltatime = Time.time;
            }

            compteurPan += 1;

            actionEnCours = true;
            onpanOrOnZoom = true;
            onpress = false;

            float valeurX = Input.GetAxis("Mouse X") * panSpeed;
            float valeurY = Input.GetAxis("Mouse Y") * panSpeed;

            ladistancedePann += Vector2.Distance(new Vector2(valeurX, valeurY), thisTransform.position);

            thisTransform.Translate(valeurX, valeurY, 0);

        }
        else
        {
            actionEnCours = false;
            simpleTapPhone();
        }
    }

    float tempsDernierClic = 0;

    /// <summary>
    /// Decides whether a press becomes a map click. On the frame a finger touches down, the map is
    /// probed and onpress is set if it was hit; if the finger lifts without moving, the zero-touch
    /// branch sees onpress with no pan and clicks. If the finger moved, the move frames cleared
    /// onpress, so on release it clicks only when exactly one pan or pinch frame was counted.
    /// </summary>
    void simpleTapPhone()
    {
        // Only the mouse path sets this flag. A press followed by a pan still clicks when the
        // release comes under 0.15 seconds after the pan began.
        if (MouseCOnsistenlyPressed)
        { 
            if (onpress)
            {
                if (onpanOrOnZoom)
                {
                    deltatime = Time.time - deltatime;

                    if (deltatime < 0.15)
                    {
                        onrelease();
                    }
                    else
                    {
                    }
                }
                else
                {
                    onrelease();
                }



                onpress = false;
                onpanOrOnZoom = false;


            }
            else if (onpanOrOnZoom)
            {
                deltatime = Time.time - deltatime;
            }
        }

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (Input.GetTouch(0).tapCount == 1)
                {
                    verifiePressionSurCarte(false);
                }
            }
        }
        else
        {
            if (Input.touchCount == 0)
            {
                if (onpress)
                { 
                    if (onpanOrOnZoom)
                    {
                    }
                    else
                    {

                        Debug.Log("11");
                        onrelease();
                    }
                    onpress = false;

                }
                else
                { 
                    if (compteurPan == 1)
                    {
                        onrelease();
                    }
                }
                compteurPan = 0;
            }
        }




        // Reset on every call, so onpanOrOnZoom only lasts from a pan frame until the next call
        // here.
        deltatime = 0;
        onpanOrOnZoom = false;
    }


    /// <summary>
    /// Two calls within 0.7 seconds count as a double tap; either way, the map is probed for a
    /// press.
    /// </summary>
    void doubleTapUnityEditor()
    {
        if (calculDifferenceTempsEntreClickEtRenvoitTrueSiSous1Seconde())
        {
            verifiePressionSurCarte(true);
        }
        else
        {
            verifiePressionSurCarte(false);
        }
    }

    /// <summary>
    /// Casts a zero-length 2D ray at the cursor's world point, so it only reports a collider lying
    /// under that point; a hit that is also over UI is ignored.
    /// </summary>
    void verifiePressionSurCarte(bool DoubleTapCertified)
    {
        RaycastHit2D hitTouche2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)), Vector2.zero);

        if (hitTouche2D.collider != null)
        {

            //ON VERIFIE ICI C'ON CLIL SUR UNE UI!?!??!

            if (!IsPointerOverUIObject())
            {
                onpress = true;
            }
            else
            {
            }

        }
        else
        {
        }
    }


    void onrelease()
    {
        PlanColoredScript.ClickOnMapColored();
    }

    /// <summary>
    /// Recomputes the visible corners and shifts the camera back by any overshoot on each edge: a
    /// right edge at 10.3 with a bound of 10 moves the camera 0.3 left.
    /// </summary>
    void CheckIfoutOfBoundCamera()
    {
        topRight = camera.ScreenToWorldPoint(new Vector3(topRightX, camera.pixelHeight, -transform.position.z));
        bottomLeft = camera.ScreenToWorldPoint(new Vector3(0, 0, -transform.position.z));

        if (topRight.x > cameraMaxX)
        {
            thisTransform.position = new Vector3(thisTransform.position.x - (topRight.x - cameraMaxX), thisTransform.position.y, thisTransform.position.z);
        }
        if (topRight.y > cameraMaxY)
        {
            thisTransform.position = new Vector3(thisTransform.position.x, thisTransform.position.y - (topRight.y - cameraMaxY), thisTransform.position.z);
        }
        if (bottomLeft.x < cameraMinX)
        {
            thisTransform.position = new Vector3(thisTransform.position.x + (cameraMinX - bottomLeft.x), thisTransform.position.y, thisTransform.position.z);
        }
        if (bottomLeft.y < cameraMinY)
        {
            thisTransform.position = new Vector3(thisTransform.position.x, thisTransform.position.y + (cameraMinY - bottomLeft.y), thisTransform.position.z);

        }
    }

    /// <summary>
    /// Escape, which Android's back button also sends, quits the application.
    /// </summary>
    private void BackButtonAndroid()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Always records the current time, so each call measures from the one before: clicks at 1.0
    /// and 1.5 seconds give 0.5 and return true.
    /// </summary>
    private bool calculDifferenceTempsEntreClickEtRenvoitTrueSiSous1Seconde()
    {
        float tempsDepuisDernierClic = Time.time - tempsDernierClic;
        if (tempsDepuisDernierClic < 0.7f)
        {
            tempsDernierClic = Time.time;
            return true;
        }
        else
        {
            tempsDernierClic = Time.time;
            return false;
        }
    }
}
