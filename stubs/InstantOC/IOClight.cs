// Stand-in for the occlusion-culling add-on's light script (IOClight). Culling itself is not
// rebuilt: the component is only switched on and off.
using UnityEngine;

public class IOClight : MonoBehaviour
{
}
