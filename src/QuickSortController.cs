/*
 * Shows quicksort on 100 random values as a row of UI bars whose heights follow the array.
 * SortStartStop spawns the bars and starts QuickSort over indices 0 to 99. Each call partitions
 * its range and then starts two more coroutines for the parts, so many coroutines may run side by
 * side on the shared sortArray, each on its own disjoint range. Update redraws the bar heights
 * from the array every frame. Only the first coroutine is kept in sortCoroutine, so pausing and
 * RestartSort use StopAllCoroutines to halt the whole tree.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IxvaRen {
    public class QuickSortController : MonoBehaviour {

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
        private string sortName = "Quick";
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
                sortCoroutine = StartCoroutine(QuickSort(sortArray, 0, sortArray.Length - 1));
                sortRunning = true;
                barsSpawned = true;
                updateBars = true;
            } else {
                if (sortRunning) {
                    Debug.Log("Pause Selection Sort Called");
                    GetComponent<SortButtonController>().ChangeToPlay(playButton);
                    // sortCoroutine holds only the top call, and its child coroutines run apart
                    // from it, so all of them must be stopped.
                    StopAllCoroutines();
                    sortRunning = false;
                } else {
                    if (barsSpawned) {
                        Debug.Log("Resume Selection Sort Called");
                        GetComponent<SortButtonController>().ChangeToStop(playButton);
                        sortRunning = true;
                        // Resuming partitions the whole range again, starting from its current
                        // order.
                        sortCoroutine = StartCoroutine(QuickSort(sortArray, 0, sortArray.Length - 1));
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
            StopAllCoroutines();
        }

        private void SpawnSortBars() {
            for (int i = 0; i < 100; i++) {
                sortArray[i] = Random.Range(1, 15);     //set a random number to the array
                Image newBlock = Instantiate(blockImage, GameObject.Find(sortName + "Store").transform);
                newBlock.GetComponent<RectTransform>().sizeDelta = new Vector2(5, sortArray[i] * 3);    //sets scale based on array | starting centered on x 30
                newBlock.GetComponent<RectTransform>().localPosition = new Vector2(30 + (i * 7), 0);    //sets x location based on position in the loop
                newBlock.tag = sortName;
                barArray[i] = newBlock;
            }
            updateBars = true;
        }

        /// <summary>
        /// Sorts arr from index left to index right inclusive; a range with fewer than two
        /// elements returns at once.
        /// </summary>
        private IEnumerator QuickSort(int[] arr, int left, int right) {
            if (left < right) {
                // Middle pivot without overflow; for left = 0 and right = 99 it is index 49.
                int pivotIndex = left + (right - left) / 2;
                int pivotValue = arr[pivotIndex];
                // The pivot is parked at right, so the scan over left to right - 1 never moves it.
                int temp = arr[pivotIndex];
                arr[pivotIndex] = arr[right];
                arr[right] = temp;
                int storeIndex = left;
                for (int j = left; j < right; j++) {
                    // Values below the pivot are gathered at the front of the range; storeIndex is
                    // the first slot not yet holding one.
                    if (arr[j] < pivotValue) {
                        temp = arr[j];
                        arr[j] = arr[storeIndex];
                        arr[storeIndex] = temp;
                        storeIndex++;
                        yield return new WaitForSeconds(speed);
                    }
                }
                // The pivot goes to storeIndex, its final place. For [5, 1, 4]: pivot 1 swaps to
                // the end giving [5, 4, 1], no value is below 1 so storeIndex stays 0, and this
                // swap gives [1, 4, 5] before ranges (0, -1) and (1, 2) are sorted.
                temp = arr[storeIndex];
                arr[storeIndex] = arr[right];
                arr[right] = temp;
                // The parent does not wait for these. Each child runs at once up to its first wait
                // and then goes on by itself, and the parent coroutine ends here.
                StartCoroutine(QuickSort(arr, left, storeIndex - 1));
                StartCoroutine(QuickSort(arr, storeIndex + 1, right));
            }
        }
    }
}
