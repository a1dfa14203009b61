// Stand-in for the Unity engine, not the engine: the UI image and sprite that the scripts in src/
// use; nothing is drawn.
namespace UnityEngine {
    public class Sprite : Object {
    }
}

namespace UnityEngine.UI {
    public class Image : Component {
        public Sprite sprite;
    }
}
