/*
 * A spawned text copies the current string of the scene object named AnimateText, takes cyan or
 * yellow at random, and destroys itself after Destroytime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class AnimatedText : MonoBehaviour
    {
        private GameObject Animatetext;
        private Text MainDetails;
        private Text textToanimate;
        public float Destroytime;
        private Color[] colors = new Color[]
        {
            Color.cyan,
            Color.yellow
        };
        // Use this for initialization
        void Awake()
        {
            Animatetext = GameObject.Find("AnimateText");

            MainDetails = Animatetext.GetComponent<Text>();

            textToanimate = GetComponent<Text>();


        }
        void Start()
        {
            textToanimate.text = MainDetails.text;
            // The int overload of Random.Range excludes its upper bound, so index is 0 or 1.
            int index = Random.Range(0, colors.Length);
            textToanimate.color = colors[index];
            Destroy(this.gameObject, Destroytime);
        }
    }
}
