/*
 * Shows selection sort on 100 random values as a row of UI bars whose heights follow the array.
 * SortStartStop spawns the bars and starts SelectionSort on sortArray. Later calls pause it or
 * resume it, and a resume starts a new coroutine over the array as it stands. Update copies each
 * value into its bar's height every frame once updateBars is set, so each swap shows on screen.
 * RestartSort destroys the bars tagged "Selection" so that a later start spawns new random ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IxvaRen {
    public class SelectionSortController : MonoBehaviour {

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
        private string sortName = "Selection";
        int[] sortArray = new int[100];
        Image[] barArray = new Image[100];

        // Start is called before the first frame update
        void Start() {

        }

        // Update is called once per frame
        void Update() {
            for (int i=0; i<100; i++) {
                // updateBars is only set once SpawnSortBars has filled barArray, so the loop never
                // reads an empty slot before the first start.
                if (updateBars) {
                    barArray[i].GetComponent<RectTransform>().sizeDelta = new Vector2(5, sortArray[i]*3);
                }
            }
        }

        public void SortStartStop() {
            if (!barsSpawned) {
                Debug.Log("Start Selection Sort Called");
                GetComponent<SortButtonController>().ChangeToStop(playButton);
                SpawnSortBars();
                sortCoroutine = StartCoroutine(SelectionSort(sortArray));
                sortRunning = true;
                barsSpawned = true;
                updateBars = true;
            } else {
                // Pausing stops the coroutine at a wait, and every wait comes right after a
                // finished swap, so the array is never left half-swapped.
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
                        sortCoroutine = StartCoroutine(SelectionSort(sortArray));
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
                // Bars are found again by tag, so every object tagged "Selection" is destroyed,
                // not only those held in barArray.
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
            for (int i=0; i<100; i++) {
                sortArray[i] = Random.Range(1, 15);     //set a random number to the array
                Image newBlock = Instantiate(blockImage, GameObject.Find(sortName + "Store").transform);
                newBlock.GetComponent<RectTransform>().sizeDelta = new Vector2(5, sortArray[i]*3);    //sets scale based on array | starting centered on x 30
                newBlock.GetComponent<RectTransform>().localPosition = new Vector2(30 + (i*7), 0);    //sets x location based on position in the loop
                newBlock.tag = sortName;
                barArray[i] = newBlock;
            }
            updateBars = true;
        }

        private IEnumerator SelectionSort(int[] arr) {
            // Each pass puts the smallest value of the unsorted tail at index j; the last index
            // needs no pass of its own, since by then it holds the largest value.
            for (int j = 0; j < arr.Length-1; j++) {
                int iMin = j;
                for (int i = j + 1; i < arr.Length; i++) {
                    if (arr[i] < arr[iMin]) {
                        iMin = i;
                    }
                }
                // A wait is spent only on a real swap, so passes where the minimum is already in
                // place run within the same frame. For [2, 1, 3]: j = 0 swaps to give [1, 2, 3],
                // then j = 1 finds iMin = 1 and does not wait.
                if (iMin != j) {
                    int temp = arr[j];
                    arr[j] = arr[iMin];
                    arr[iMin] = temp;
                    yield return new WaitForSeconds(speed);
                }
            }
        }
    }
}
