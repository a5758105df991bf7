/*
 * Keeps a health bar and level label over an enemy on the HUD canvas, with an optional marker at
 * the screen edge when the enemy is out of view. Start clones both indicator prefabs under the
 * canvas found in Awake and takes the slider and text from the bar clone's children. Update then
 * projects the enemy's position to the screen each frame. When visible, the bar follows the enemy
 * and the marker is parked at (-100, -100); otherwise the bar is parked and, if displayOffscreen
 * is set, the marker is pinned to the edge and rotated.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class EnemyHealthSlider : MonoBehaviour
    {
        public Canvas canvas;
        /// <summary>
        /// Prefab for the bar; Start clones it, and only the clone is moved, shown or hidden.
        /// </summary>
        public Image TargetSprite;       
        public Image OffScreenSprite;

        public Slider sliderEnemyhealth;
        public Text sliderLevelText;

        public bool displayOffscreen = false;


        /// <summary>
        /// Clones of the two prefabs; all positioning and enabling acts on these.
        /// </summary>
        private Image targetSprite;
        private Image offSprite;
        private Rect centerRect;
        /// <summary>
        /// Half the screen size taken when the component is created, e.g. (960, 540) on 1920×1080.
        /// </summary>
        private Vector3 screenCenter = new Vector3(Screen.width, Screen.height, 0) * 0.5f;
        /// <summary>
        /// Parking spot below and left of the screen, used to hide an indicator without disabling
        /// it.
        /// </summary>
        private Vector3 offScreen = new Vector3(-100f, -100f, 0);



        void Awake()
        {
            canvas = GameObject.Find("HUDCanvas").GetComponent<Canvas>();
        }

        // Use this for initialization
        void Start()
        {
            targetSprite = Instantiate(TargetSprite, offScreen, Quaternion.identity);
            offSprite = Instantiate(OffScreenSprite, offScreen, Quaternion.identity);
            targetSprite.rectTransform.SetParent(canvas.transform);
            offSprite.rectTransform.SetParent(canvas.transform);


            // Integer halves of the screen: on 1920×1080 the rect is 960×540 at (480, 270), the
            // middle of the screen.
            centerRect.width = Screen.width / 2;
            centerRect.height = Screen.height / 2;
            centerRect.position = new Vector2(screenCenter.x - centerRect.width / 2, screenCenter.y - centerRect.height / 2);


            // GetComponentInChildren also searches the clone's own object and returns the first
            // match.
            sliderEnemyhealth = targetSprite.transform.GetComponentInChildren<Slider>();

            sliderLevelText = targetSprite.transform.GetComponentInChildren<Text>();



        }

        // Update is called once per frame
        void Update()
        {
            PlaceIndicators();

        }

        public void DisableSlider()
        {
            targetSprite.transform.gameObject.SetActive(false);
        }

        public void EnableSlider()
        {
            targetSprite.transform.gameObject.SetActive(true);
            // Re-enabling resets the bar to full, 100 of 100.
            SetSlider(100, 100);
        }

        public void SetSlider(int startinghealthenemy, int currenthealthenemy)
        {

            // maxValue is set before value so the value is clamped against the new range rather
            // than the old one.
            sliderEnemyhealth.maxValue = startinghealthenemy;
            sliderEnemyhealth.value = currenthealthenemy;
        }


        public void SetLevel(int Level)
        {
            // E.g. level 3 shows "lvl3".
            sliderLevelText.text = "lvl" + Level;

        }


        void PlaceIndicators()
        {
            Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);

            // Counts as visible only in front of the camera (z > 0) and strictly inside the
            // screen; points on the border are treated as off screen.
            if (screenPos.z > 0 &&
                screenPos.x < Screen.width && screenPos.x > 0 &&
                screenPos.y < Screen.height && screenPos.y > 0)
            {

                offSprite.rectTransform.position = offScreen;
                if (centerRect.Contains(screenPos))
                {
                    targetSprite.rectTransform.position = screenPos;
                }
                else
                {                  
                    targetSprite.rectTransform.position = screenPos;
                }
            }

            else
            {
                if (displayOffscreen) PlaceOffscreen(screenPos);
                // The bar is parked even when the edge marker is shown.
                targetSprite.rectTransform.position = offScreen;
            }
        }

        void PlaceOffscreen(Vector3 screenpos)
        {
            // padding keeps the marker 20 pixels in from the edge it is pinned to.
            float posX = screenpos.x, posY = screenpos.y, padding = 20;
            float angle = 0;

            // Behind the camera the projection is mirrored through the screen centre, so
            // mirroring it back puts it on the side the enemy is on.
            if (screenpos.z < 0) { screenpos = new Vector3(Screen.width - screenpos.x, Screen.height - screenpos.y, -screenpos.z); posX = screenpos.x; posY = screenpos.y; }

            // Checks run in order, so a later one overrides the angle: beyond the top-right corner
            // angle ends as 180, and below the screen it keeps the x result. E.g. (2100, -50) on
            // 1920×1080 gives position (1900, 20) and angle 90.
            if (screenpos.x > Screen.width) { angle = 90;  posX = Screen.width - padding; }
            if (screenpos.x < 0) { angle = -90;  posX = padding; }
            if (screenpos.y > Screen.height) { angle = 180; posY = Screen.height - padding; }
            if (screenpos.y < 0) { posY = padding; }

            Vector3 screenPosition = new Vector3(posX, posY, 0);
            offSprite.rectTransform.position = screenPosition;
            offSprite.rectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }

    }

}
