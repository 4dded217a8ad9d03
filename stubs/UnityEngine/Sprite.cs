// Stand-in for the Unity engine (Sprite): not the engine itself, only what the project calls. A sprite holds no image;
// the ones loaded from bundles or resources are blank placeholders named after their asset.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
