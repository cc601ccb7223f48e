// Stand-in for UnityEngine.Texture: an image, held only by its size.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
}
