// Host: does the Unity player's part for the sort displays of src/ and no more. It builds the scene
// that the scripts expect, turns typed commands into button clicks and waits on the stand-in's
// frame loop, and prints the bars.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace IxvaRen {
    // One sort display of the scene: its controller and its play/pause button's Image.
    public sealed class Display {
        public readonly string sortName;
        public readonly MonoBehaviour controller;
        public readonly Image playButton;

        public Display(string sortName, MonoBehaviour controller, Image playButton) {
            this.sortName = sortName;
            this.controller = controller;
            this.playButton = playButton;
        }

        // Calls the controller's method by name, as a Unity button's click does.
        public void Click(string method) {
            controller.GetType().GetMethod(method).Invoke(controller, null);
        }

        // The heights of the bars under sortName + "Store", left to right, as Update drew them.
        public float[] Heights() {
            return GameObject.Find(sortName + "Store").transform.Cast<RectTransform>()
                .OrderBy(bar => bar.localPosition.x).Select(bar => bar.sizeDelta.y).ToArray();
        }

        public string Show() {
            return string.Join(" ", new[] { sortName, playButton.sprite.name }.Concat(Heights().Select(height => height.ToString(CultureInfo.InvariantCulture))));
        }
    }

    public static class Program {
        private const string Help = "commands: play <Sort> | restart <Sort> | wait <seconds> | show <Sort>  (Sort: Bubble, Insertion, Quick, Selection)";

        // Builds, from an empty scene, the four displays that the Unity scene holds.
        public static Dictionary<string, Display> BuildScene() {
            FrameLoop.NewScene();
            Sprite playImage = new Sprite { name = "play" };
            Sprite pauseImage = new Sprite { name = "pause" };
            Dictionary<string, Display> displays = new Dictionary<string, Display>();
            foreach (Type type in new[] { typeof(BubbleSortController), typeof(InsertionSortController), typeof(QuickSortController), typeof(SelectionSortController) }) {
                string sortName = type.Name.Replace("SortController", "");
                new GameObject(sortName + "Store");
                Image bar = (Image)new GameObject(sortName + "Bar").AddComponent(typeof(Image));
                Image playButton = (Image)new GameObject(sortName + "PlayButton").AddComponent(typeof(Image));
                playButton.sprite = playImage;
                GameObject holder = new GameObject(sortName + "Sort");
                MonoBehaviour controller = (MonoBehaviour)holder.AddComponent(type);
                SetField(controller, "blockImage", bar);
                SetField(controller, "playButton", playButton);
                Component buttons = holder.AddComponent(typeof(SortButtonController));
                SetField(buttons, "playImage", playImage);
                SetField(buttons, "pauseImage", pauseImage);
                displays.Add(sortName, new Display(sortName, controller, playButton));
            }
            return displays;
        }

        // Fills a private [SerializeField] field by name, as Unity's scene loading does.
        private static void SetField(Component target, string field, object value) {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static void Main() {
            Run(Console.In);
        }

        // Reads one command a line until the input ends.
        public static void Run(TextReader input) {
            Dictionary<string, Display> displays = BuildScene();
            for (string line = input.ReadLine(); line != null; line = input.ReadLine()) {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                string command = words.Length == 2 ? words[0] : "";
                displays.TryGetValue(words.Length == 2 ? words[1] : "", out Display display);
                if (command == "wait" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) {
                    FrameLoop.Run(seconds);
                } else if (display != null && command == "play") {
                    display.Click("SortStartStop");
                } else if (display != null && command == "restart") {
                    display.Click("RestartSort");
                } else if (display != null && command == "show") {
                    Console.WriteLine(display.Show());
                } else {
                    Console.WriteLine(Help);
                }
            }
        }
    }
}
