// Stand-in for the Unity engine's UI, not the engine: Text, Button, Slider and RawImage, with the
// members that the game's scripts and the example call. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    /// <summary>The engine ignores a press on a button that is not interactable.</summary>
    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        public float minValue;
        public float maxValue = 1;
        float current;

        /// <summary>Kept between minValue and maxValue, as in the engine.</summary>
        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }

    public class RawImage : Component
    {
        public Rect uvRect;
    }
}
