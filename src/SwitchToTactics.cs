/*
 * Switches between the normal view and a top-down tactics view, triggered by a touch that begins
 * over this GUITexture or by the T key. Each switch flips inTactics together with topDownCamera's
 * enabled state and then calls tactics(). For tactics, tactics() hides the player button group,
 * shows every object tagged towerGrid, and turns off the IOC occlusion components and
 * castleFix.iocFlag. Leaving tactics reverses each of these steps.
 */
using UnityEngine;

public class SwitchToTactics : MonoBehaviour
{
    public Camera topDownCamera;
    public Texture2D button;
    public bool inTactics;
    public GameObject mainCamera;
    private castleFix castleFixScript;
    private GameObject playerButtons;
    private GameObject[] grids;
    private IOCcam ioc;

    private void ToggleIOC(bool iocActive)
    {
        ioc.enabled = iocActive;

        // Scans every active GameObject in the scene on each switch, so the cost grows with the
        // size of the scene.
        GameObject[] objects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
        foreach (var o in objects)
        {
            var lod = o.GetComponent<IOClod>();
            var light = o.GetComponent<IOClight>();

            if (lod != null)
            {
                // When occlusion is switched off, the lod component is disabled first and then
                // refreshed. When it is switched on, UpdateValues and Initialize run before the
                // component is enabled.
                if (!iocActive)
                {
                    lod.enabled = false;
                    lod.UpdateValues();
                    lod.Initialize();
                }
                else if (iocActive)
                {
                    lod.UpdateValues();
                    lod.Initialize();
                    lod.enabled = true;
                }
            }

            if (light != null)
            {
                if (!iocActive)
                {
                    // With occlusion off, the IOClight component is disabled and the Light on the
                    // same object is forced on. Turning occlusion back on switches that Light off
                    // and re-enables IOClight.
                    light.enabled = false;
                    light.light.enabled = true;
                }
                else if (iocActive)
                {
                    light.light.enabled = false;
                    light.enabled = true;
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        guiTexture.texture = button;
        playerButtons = GameObject.Find("player Buttons");
        castleFixScript = GameObject.Find("Nexus").GetComponent<castleFix>();
        grids = GameObject.FindGameObjectsWithTag("towerGrid");
        foreach (var grid in grids)
        {
            // The grids start hidden, matching the normal view that a false inTactics represents.
            grid.renderer.enabled = false;
        }
        ioc = Camera.main.transform.GetComponent<IOCcam>();
    }

    // Update is called once per frame
    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            // Every touch that begins over the button flips the view once, so two such touches in
            // the same frame cancel each other out.
            if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
            {
                if (inTactics == false)
                {
                    topDownCamera.camera.enabled = true;
                    inTactics = true;
                }
                else {
                    topDownCamera.camera.enabled = false;
                    inTactics = false;
                }
                tactics();

            }
            else if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Ended)
            {

            }
        }
        if (Input.GetKeyDown("t"))
        {

            if (inTactics == false)
            {
                topDownCamera.camera.enabled = true;
                inTactics = true;
            }
            else {
                topDownCamera.camera.enabled = false;
                inTactics = false;
            }
            tactics();
        }
    }

    void tactics()
    {
        if (inTactics == true)
        {
            playerButtons.SetActive(false);
            // iocFlag is cleared before occlusion is switched off, and it is set again only after
            // occlusion is switched back on.
            castleFixScript.iocFlag = false;
            ToggleIOC(false);
            foreach (var grid in grids)
            {
                grid.renderer.enabled = true;
            }
        }
        else {
            playerButtons.SetActive(true);
            ToggleIOC(true);
            castleFixScript.iocFlag = true;
            foreach (var grid in grids)
            {
                grid.renderer.enabled = false;
            }
        }
    }
}
