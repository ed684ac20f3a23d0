// Stand-in for the Standard Assets FirstPersonController: walking and mouse look are not rebuilt;
// the scripts only turn it on and off.
namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : UnityEngine.MonoBehaviour { }
}
