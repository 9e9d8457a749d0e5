// A stand-in for Unity, the host program: the base class of Unity components.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}
