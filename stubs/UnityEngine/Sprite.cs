// Stand-in for UnityEngine.Sprite of the Unity engine: a blank sprite that keeps the name of its texture.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture.name };
        }
    }
}
