// Stand-in for UnityEngine.GUITexture: a screen-space image. Its screen rectangle is pixelInset
// moved by the transform's position read as a viewport position (x * Screen.width,
// y * Screen.height); the transform's scale is not added to the size.
namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            Rect inset = pixelInset;
            return new Rect(p.x * Screen.width + inset.x, p.y * Screen.height + inset.y, inset.width, inset.height);
        }

        public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
    }
}
