using UnityEngine;
using UnityEngine.UI;

namespace IxvaRen {
    /// <summary>
    /// Swaps the play and pause icons on the Image handed in by a sort controller.
    /// </summary>
    public class SortButtonController : MonoBehaviour {

        [Space(1), Header("Play/Pause Properties")]

        [SerializeField]
        private Sprite playImage;
        [SerializeField]
        private Sprite pauseImage;

        // Start is called before the first frame update
        void Start() {

        }

        // Update is called once per frame
        void Update() {

        }

        /// <summary>
        /// Shows the play icon, used while the sort is paused or reset.
        /// </summary>
        public void ChangeToPlay(Image playStopImage) {
            playStopImage.sprite = playImage;
        }

        /// <summary>
        /// Shows the pause icon while the sort runs.
        /// </summary>
        public void ChangeToStop(Image playStopImage) {
            playStopImage.sprite = pauseImage;
        }
    }
}
