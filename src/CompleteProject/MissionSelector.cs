using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class MissionSelector : MonoBehaviour
    {
        public Canvas canvas;
        public Image TargetSprite;
        public Image OffScreenSprite;


        public bool displayOffscreen = false;

        public Slider DifficultySlider;
        public Text MissionName;
        public int MissionNumber;
        public string MissionLabel;
        public int maxMissiondiff;
        public int minMissiondiff;

        /// <summary>
        /// This is computed at field initialization from the screen size then, so 1920x1080 gives
        /// (960,540,0).
        /// </summary>
        private Vector3 screenCenter = new Vector3(Screen.width, Screen.height, 0) * .5f;
        private Vector3 offScreen = new Vector3(-100, -100, 0);
        private GameObject MainMenu;
        private CanvasChanger scriptCanvas;
        private Image targetSprite;
        private Image offSprite;
        private Rect centerRect;

        void Awake()
        {
            canvas = GameObject.Find("HUDCanvas").GetComponent<Canvas>();

        }

        void Start()
        {
            MainMenu = GameObject.Find("Main Menu");
            scriptCanvas = MainMenu.GetComponent<CanvasChanger>();
            // Both instances spawn at (-100,-100) and stay out of view until the first Update
            // places them.
            targetSprite = Instantiate(TargetSprite, offScreen, Quaternion.identity); //TargetPrefab
            offSprite = Instantiate(OffScreenSprite, offScreen, Quaternion.identity);   //offScreenPrefab

            // Awake runs before Start, so canvas already holds the HUDCanvas here.
            targetSprite.rectTransform.SetParent(canvas.transform);
            offSprite.rectTransform.SetParent(canvas.transform);
            // For a 1920x1080 screen this gives a 960x540 rectangle starting at (480,270).
            centerRect.width = Screen.width/2;
            centerRect.height = Screen.height / 2;
            centerRect.position = new Vector2(screenCenter.x - (centerRect.width / 2),
                                              screenCenter.y - (centerRect.height / 2));

            

            // These replace any inspector assignment with the spawned label's own parts.
            // SetDetails relies on them, so EnableDetails must come after.
            DifficultySlider = targetSprite.transform.GetComponentInChildren<Slider>();
            MissionName = targetSprite.transform.GetComponentInChildren<Text>();

            EnableDetails();
        }

        void OnTriggerEnter(Collider other)
        {
            
            if (other.tag == "Player")
            {
                EnableDetails();
                // This runs on every entry, so re-entering reports the mission again.
                scriptCanvas.missionselect(MissionNumber);
            }
        }
        

        void Update()
        {

            PlaceIndicators();



        }



        public void DisableDetails()
        {
            targetSprite.transform.gameObject.SetActive(false);
        }

        public void EnableDetails()
        {
            targetSprite.transform.gameObject.SetActive(true);
            SetDetails(maxMissiondiff, minMissiondiff, MissionLabel);


        }

        public void SetDetails(int maxdiff, int mindiff, string Details)
        {
            DifficultySlider.maxValue = maxdiff;
            MissionName.text = Details;
            DifficultySlider.value = mindiff;
        }

        void PlaceIndicators()
        {
            Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);

            //First check if the object is on screen in front of the camera

            if (screenPos.z > 0 && screenPos.x < Screen.width && screenPos.x > 0 && screenPos.y < Screen.height && screenPos.y > 0)
            {
                //Make the first object disapear by moving it off screen
                offSprite.rectTransform.position = offScreen;
                //check if the target is within the centered rectangle
                if (centerRect.Contains(screenPos))
                {
                    //If it is, keep it at its original screenposition
                    targetSprite.rectTransform.position = screenPos;


                }
                else
                {
                    //If it is not, keep it at its original screenposition from the targetPrefab
                    targetSprite.rectTransform.position = screenPos;
                }


            }
            else
            {
                //If it is not on screen in front of the camera, optionally show the offscreen indicator and hide the target
                if (displayOffscreen == true)
                {
                    PlaceOffscreen(screenPos);
                }


                // The label is hidden by moving it, not by deactivating it, so DisableDetails and
                // EnableDetails keep their own meaning.
                targetSprite.rectTransform.position = offScreen;
            }
        }

        //Places second object on the screen and changes the rotation of the arrow
        void PlaceOffscreen(Vector3 screenpos)
        {

            float x = screenpos.x;
            float y = screenpos.y;
            // This keeps the arrow 20 pixels inside the screen edge.
            float padding = 20f;

            float heightRot = 0f;


            //mirror the target through the screen centre if it is behind
            if (screenpos.z < 0)
            {
                screenpos = new Vector3(Screen.width - screenpos.x, Screen.height - screenpos.y, -screenpos.z);
                x = screenpos.x;
                y = screenpos.y;
            }

            //Determine the rotation of the arrow based on the screenPos

            if (screenpos.x > Screen.width)
            {
                // The vertical checks run after the horizontal ones, so at a corner the vertical
                // rotation wins. Below the screen, the rotation stays as the horizontal checks
                // left it, or 0.
                heightRot = 90f;
                x = Screen.width - padding;
            }
            if (screenpos.x < 0)
            {
                heightRot = -90f;
                x = padding;
            }
            if (screenpos.y > Screen.height)
            {
                heightRot = 180f;
                y = Screen.height - padding;
            }
            if (screenpos.y < 0)
            {
                y = padding;
            }


            Vector3 finalPos = new Vector3(x, y, 0);
            //Apply the location and rotations
            offSprite.rectTransform.position = finalPos;
            offSprite.rectTransform.rotation = Quaternion.Euler(new Vector3(0f, 0f, heightRot));
        }
    }
}
