// Stand-in for the Unity engine, not the engine: the field attributes that the scripts in src/ use.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SpaceAttribute : Attribute {
        public readonly float height;

        public SpaceAttribute(float height) {
            this.height = height;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute {
        public readonly string header;

        public HeaderAttribute(string header) {
            this.header = header;
        }
    }
}
