// Stand-in for the game engine's built-in components (UnityEngine and UnityEngine.UI): they hold
// what the scripts set (sprites, texts, colours, sorting orders, animator states, sound flags).
namespace UnityEngine
{
    /// <summary>A blank placeholder picture with a name.</summary>
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
        Material own;
        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    /// <summary>Play records the state asked for.</summary>
    public class Animator : Behaviour
    {
        public string state = "";
        public void Play(string stateName) { state = stateName; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public void Play() { }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>As the engine's, the value stays within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        float current, min, max = 1f;
        public float value { get { return current; } set { current = value < min ? min : value > max ? max : value; } }
        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
    }
}
