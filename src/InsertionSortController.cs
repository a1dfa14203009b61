/*
 * Shows insertion sort on 100 random values as a row of UI bars whose heights follow the array.
 * The first SortStartStop call spawns the bars and starts InsertionSort on sortArray. Later calls
 * alternate between stopping the coroutine and starting a new one on the array as it stands.
 * Update redraws every bar height from the array each frame while updateBars is set. RestartSort
 * clears that flag, destroys the bars tagged "Insertion" and stops the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IxvaRen {
    public class InsertionSortController : MonoBehaviour {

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
        private string sortName = "Insertion";
        int[] sortArray = new int[100];
        Image[] barArray = new Image[100];

        // Start is called before the first frame update
        void Start() {

        }

        // Update is called once per frame
        void Update() {
            for (int i=0; i<100; i++) {
                if (updateBars) {
                    barArray[i].GetComponent<RectTransform>().sizeDelta = new Vector2(5, sortArray[i] * 3);
                }
            }
        }

        public void SortStartStop() {
            if (!barsSpawned) {
                Debug.Log("Start Selection Sort Called");
                GetComponent<SortButtonController>().ChangeToStop(playButton);
                SpawnSortBars();
                sortCoroutine = StartCoroutine(InsertionSort(sortArray));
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
                        // A fresh InsertionSort walks i from 0 again; the sorted prefix left by
                        // the paused run lets those early steps pass without swaps or waits.
                        sortCoroutine = StartCoroutine(InsertionSort(sortArray));
                    }
                }
            }

        }

        public void RestartSort() {
            if (barsSpawned) {
                Debug.Log("Restart Selection Sort Called");
                GetComponent<SortButtonController>().ChangeToPlay(playButton);
                // Cleared before the bars are destroyed, so Update stops resizing them.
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
                sortArray[i] = Random.Range(1, 15);     //set a random number to the array
                Image newBlock = Instantiate(blockImage, GameObject.Find(sortName + "Store").transform);
                newBlock.GetComponent<RectTransform>().sizeDelta = new Vector2(5, sortArray[i] * 3);    //sets scale based on array | starting centered on x 30
                // Bars sit 7 units apart from x = 30, so index 99 lands at 723, with a 2-unit gap
                // between 5-wide bars.
                newBlock.GetComponent<RectTransform>().localPosition = new Vector2(30 + (i * 7), 0);    //sets x location based on position in the loop
                newBlock.tag = sortName;
                barArray[i] = newBlock;
            }
            updateBars = true;
        }

        private IEnumerator InsertionSort(int[] arr) {
            for (int i = 0; i < arr.Length; i++) {
                int j = i;
                // Moves arr[i] left while its left neighbour is larger; an equal value stops it,
                // so equal values keep their order. For [3, 1, 2]: i = 1 gives [1, 3, 2], then i =
                // 2 gives [1, 2, 3] and stops because 1 > 2 is false.
                while (j > 0 && arr[j - 1] > arr[j]) {
                    int temp = arr[j];
                    arr[j] = arr[j - 1];
                    arr[j - 1] = temp;
                    j--;
                    // One wait per single-step move, so a value moved k places costs k * speed
                    // seconds.
                    yield return new WaitForSeconds(speed);
                }
            }
        }
    }
}
