/*
 * Checks the four sort displays end to end through the host. Each theory runs once for every name
 * in Sorts, builds a fresh scene with Program.BuildScene, presses controller methods through
 * Display.Click, moves game time on with FrameLoop.Run and compares the bar heights that
 * Display.Heights reads back. BuildScene calls FrameLoop.NewScene, so each test starts at frame 0
 * with an empty scene and no coroutines. The last test instead feeds typed commands to Program.Run
 * and reads what it writes to the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static scene, so none may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxvaRen.Tests {
    // Each test builds its own scene through the host and presses the controllers' public methods
    // by name, as the buttons do.
    public class DisplayTests {
        // Enough game time for the slowest sort's worst case, 4,950 swaps a step apart.
        private const double UntilSorted = 600;

        /// <summary>
        /// These are the keys that BuildScene makes by dropping "SortController" from each
        /// controller type's name, so indexing its dictionary with them succeeds.
        /// </summary>
        public static readonly TheoryData<string> Sorts = new TheoryData<string> { "Bubble", "Insertion", "Quick", "Selection" };

        /// <summary>
        /// Comparing with the sorted start, rather than only checking order, also fails if a height
        /// was lost, added or changed.
        /// </summary>
        private static void AssertSortedFrom(float[] start, float[] end) {
            Assert.Equal(start.OrderBy(height => height).ToArray(), end);
        }

        [Theory]
        [MemberData(nameof(Sorts))]
        public void PlaySpawnsBarsAndSortsThem(string sort) {
            Display display = Program.BuildScene()[sort];
            display.Click("SortStartStop");
            Assert.Equal("pause", display.playButton.sprite.name);
            // The heights are read straight after the click, with no frame run, so the bars must
            // exist at once.
            float[] spawned = display.Heights();
            Assert.Equal(100, spawned.Length);
            // Values 1 to 14, drawn three units a value.
            Assert.All(spawned, height => Assert.InRange(height, 3, 42));
            FrameLoop.Run(UntilSorted);
            AssertSortedFrom(spawned, display.Heights());
        }

        [Theory]
        [MemberData(nameof(Sorts))]
        public void PlayPausesAndResumes(string sort) {
            Display display = Program.BuildScene()[sort];
            display.Click("SortStartStop");
            FrameLoop.Run(1);
            display.Click("SortStartStop");
            Assert.Equal("play", display.playButton.sprite.name);
            FrameLoop.Run(FrameLoop.Step);
            float[] paused = display.Heights();
            // The bars must still be unsorted here, or the check that they stay frozen would prove
            // nothing.
            Assert.NotEqual(paused.OrderBy(height => height).ToArray(), paused);
            FrameLoop.Run(5);
            // Five seconds, 300 frames, with no change show that the pause stopped the sorting.
            Assert.Equal(paused, display.Heights());
            display.Click("SortStartStop");
            Assert.Equal("pause", display.playButton.sprite.name);
            FrameLoop.Run(UntilSorted);
            AssertSortedFrom(paused, display.Heights());
        }

        [Theory]
        [MemberData(nameof(Sorts))]
        public void RestartClearsOnlyItsBarsAndPlaySpawnsNewOnes(string sort) {
            Dictionary<string, Display> displays = Program.BuildScene();
            Display display = displays[sort];
            // Bubble stands in when the sort under test is Quick, so the two displays never
            // coincide.
            Display other = displays[sort == "Quick" ? "Bubble" : "Quick"];
            display.Click("RestartSort");
            Assert.Equal("play", display.playButton.sprite.name);
            other.Click("SortStartStop");
            display.Click("SortStartStop");
            FrameLoop.Run(1);
            display.Click("RestartSort");
            Assert.Equal("play", display.playButton.sprite.name);
            FrameLoop.Run(1);
            // Heights finds bars by parent under sortName + "Store", so an empty result means the
            // restart removed only this display's bars.
            Assert.Empty(display.Heights());
            Assert.Equal(100, other.Heights().Length);
            display.Click("SortStartStop");
            float[] spawned = display.Heights();
            Assert.Equal(100, spawned.Length);
            FrameLoop.Run(UntilSorted);
            AssertSortedFrom(spawned, display.Heights());
        }

        [Fact]
        public void TypedCommandsDriveTheDisplays() {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try {
                // Trace: the first show, before play, prints only "Selection play"; play logs one
                // line; wait prints nothing; the second show prints the sorted bars; "Nothing"
                // matches no display, so Help is printed, giving four lines.
                Program.Run(new StringReader("show Selection\nplay Selection\nwait 30\nshow Selection\nplay Nothing\n"));
            } finally {
                Console.SetOut(console);
            }
            string[] lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(4, lines.Length);
            Assert.Equal("Selection play", lines[0]);
            Assert.Equal("Start Selection Sort Called", lines[1]);
            string[] shown = lines[2].Split(' ');
            Assert.Equal(new[] { "Selection", "pause" }, shown.Take(2));
            // int.Parse succeeds only if every printed height is a whole number.
            int[] heights = shown.Skip(2).Select(int.Parse).ToArray();
            Assert.Equal(100, heights.Length);
            Assert.Equal(heights.OrderBy(height => height), heights);
            Assert.StartsWith("commands: play <Sort>", lines[3]);
        }
    }
}
