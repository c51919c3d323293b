// Stand-in for the occlusion-culling add-on's camera script (IOCcam). Culling itself is not
// rebuilt: the component is only switched on and off.
using UnityEngine;

public class IOCcam : MonoBehaviour
{
}
