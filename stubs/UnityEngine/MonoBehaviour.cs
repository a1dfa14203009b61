// Stand-in for the Unity engine, not the engine: the scripts' base class and its coroutines, which
// FrameLoop resumes.
using System.Collections;

namespace UnityEngine {
    public class MonoBehaviour : Component {
        // As in Unity, the routine runs at once up to its first yield.
        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine coroutine = new Coroutine(this, routine);
            FrameLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine) {
            FrameLoop.coroutines.Remove(coroutine);
        }

        public void StopAllCoroutines() {
            FrameLoop.coroutines.RemoveAll(coroutine => coroutine.owner == this);
        }
    }

    public sealed class Coroutine {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        internal double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            this.routine = routine;
        }

        // Runs the routine to its next yield; a finished routine leaves the frame loop.
        internal void Step() {
            if (routine.MoveNext()) {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                resumeAt = FrameLoop.time + (wait == null ? 0 : wait.seconds);
            } else {
                FrameLoop.coroutines.Remove(this);
            }
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
