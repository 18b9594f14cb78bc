// Stand-in for UnityEngine.Quaternion: a rotation value type the DLL only names (MonoBase keeps a map of them); no caller rotates anything.
namespace UnityEngine
{
    public partial struct Quaternion
    {
    }
}
