/*
 * Shows bubble sort on 100 random values as a row of UI bars whose heights follow the array.
 * SortStartStop spawns the bars and starts the BubbleSort coroutine, which sorts sortArray in
 * place and waits speed seconds after each swap. Update copies the array into the bar heights
 * every frame, so each swap shows up on screen. Later SortStartStop calls alternate between
 * stopping the coroutine and starting a new one over the half-sorted array. RestartSort destroys
 * the bars so the next start draws new values, and the button sprite is switched through a
 * SortButtonController on the same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IxvaRen {
    public class BubbleSortController : MonoBehaviour {

        [Space(1), Header("Sorting Block")]

        [SerializeField]
        private Image blockImage;

        [Space(10), Header("Buttons")]

        [SerializeField]
        private Image playButton;

        private bool updateBars;
        private bool sortRunning;
        private bool barsSpawned;
        private Coroutine sortCoroutine;

        [Space(10), Header("Algorithm Parameters")]
        [SerializeField]
        private float speed = 0.1f;
        /// <summary>
        /// Used both as the tag put on every bar and as the prefix of the parent object's name,
        /// "BubbleStore".
        /// </summary>
        private string sortName = "Bubble";
        int[] sortArray = new int[100];
        Image[] barArray = new Image[100];

        // Start is called before the first frame update
        void Start() {

        }

        // Update is called once per frame
        void Update() {
            for (int i=0; i<100; i++) {
                if (updateBars) {
                    // Only heights change and bars keep their x position, so a swap shows as two
                    // bars trading heights; a value of 14 gives a 42-unit bar.
                    barArray[i].GetComponent<RectTransform>().sizeDelta = new Vector2(5, sortArray[i] * 3);
                }
            }
        }

        public void SortStartStop() {
            // The button cycles through three states: no bars (start), running (pause) and paused
            // (resume).
            if (!barsSpawned) {
                Debug.Log("Start Selection Sort Called");
                GetComponent<SortButtonController>().ChangeToStop(playButton);
                SpawnSortBars();
                sortCoroutine = StartCoroutine(BubbleSort(sortArray));
                sortRunning = true;
                barsSpawned = true;
                updateBars = true;
            } else {
                if (sortRunning) {
                    Debug.Log("Pause Selection Sort Called");
                    GetComponent<SortButtonController>().ChangeToPlay(playButton);
                    StopCoroutine(sortCoroutine);
                    sortRunning = false;
                } else {
                    if (barsSpawned) {
                        Debug.Log("Resume Selection Sort Called");
                        GetComponent<SortButtonController>().ChangeToStop(playButton);
                        sortRunning = true;
                        // Resuming starts a fresh run over the current array; the old coroutine
                        // stopped between swaps, so the array holds a whole permutation and
                        // sorting carries on from it.
                        sortCoroutine = StartCoroutine(BubbleSort(sortArray));
                    }
                }
            }

        }

        public void RestartSort() {
            if (barsSpawned) {
                Debug.Log("Restart Selection Sort Called");
                GetComponent<SortButtonController>().ChangeToPlay(playButton);
                updateBars = false;
                sortRunning = false;
                barsSpawned = false;
                RemoveSortBars();
            }
        }

        private void RemoveSortBars() {
            GameObject[] toDestroy = GameObject.FindGameObjectsWithTag(sortName);
            foreach (GameObject blockToDestroy in toDestroy) {
                Destroy(blockToDestroy);
            }
            StopCoroutine(sortCoroutine);
        }

        private void SpawnSortBars() {
            for (int i = 0; i < 100; i++) {
                // Random.Range with int arguments excludes the maximum, so values are 1 to 14.
                sortArray[i] = Random.Range(1, 15);     //set a random number to the array
                Image newBlock = Instantiate(blockImage, GameObject.Find(sortName + "Store").transform);
                newBlock.GetComponent<RectTransform>().sizeDelta = new Vector2(5, sortArray[i] * 3);    //sets scale based on array | starting centered on x 30
                newBlock.GetComponent<RectTransform>().localPosition = new Vector2(30 + (i * 7), 0);    //sets x location based on position in the loop
                newBlock.tag = sortName;
                barArray[i] = newBlock;
            }
            updateBars = true;
        }

        private IEnumerator BubbleSort(int[] arr) {
            int n = arr.Length;
            bool swapped = true;
            while (swapped) {
                swapped = false;
                for (int i = 1; i < n; i++) {
                    if (arr[i - 1] > arr[i]) {
                        int temp = arr[i - 1];
                        arr[i - 1] = arr[i];
                        arr[i] = temp;
                        swapped = true;
                        yield return new WaitForSeconds(speed);
                    }
                }
                // After each pass the largest remaining value has reached index n - 1, so the next
                // pass stops one earlier. The while ends after a pass with no swap, so an array
                // already in order finishes without any wait.
                n--;
            }
        }
    }
}
