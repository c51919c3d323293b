// Stand-in for the occlusion-culling add-on's per-model script (IOClod). Culling itself is not
// rebuilt: Initialize shows the model's renderer again, as a culling reset does.
using UnityEngine;

public class IOClod : MonoBehaviour
{
    public void UpdateValues()
    {
    }

    public void Initialize()
    {
        if (renderer != null) renderer.enabled = true;
    }
}
