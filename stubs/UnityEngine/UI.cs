// Stand-in for Unity's UI components (UnityEngine.UI) and the Blur image effect
// (UnityStandardAssets.ImageEffects): the state the scripts set, shown by ToString.
using System.Globalization;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value { get; set; }
        public override string ToString() => "Slider " + value.ToString(CultureInfo.InvariantCulture);
    }

    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public override string ToString() => "Image " + color;
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture { get; set; }
        public override string ToString() => "RawImage(" + (texture?.ToString() ?? "no texture") + ")";
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class Blur : Behaviour
    {
        public override string ToString() => enabled ? "Blur on" : "Blur off";
    }
}
