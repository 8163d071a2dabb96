using UnityEngine;

/// <summary>
/// Works like SCR_WorldA but has no trigger countdown, so the platform always follows the current
/// world and never darkens.
/// </summary>
public class SCR_WorldATuto : MonoBehaviour
{
    GameObject player;
    SCR_ChangeWorld scriptChangeWorld;

    public bool active = true;
    public Material worldA;
    private Shader shader1;
    private Shader shader2;

    private Renderer goRenderer;
    private Collider b_Collider;
    private Vector3 originValues;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptChangeWorld = player.GetComponent<SCR_ChangeWorld>();

        goRenderer = GetComponent<Renderer>();
        b_Collider = GetComponent<Collider>();
        originValues = gameObject.transform.localScale;

        shader1 = Shader.Find("Standard");
        shader2 = Shader.Find("Glow");
    }


    void Update()
    {

        // The shader and the colour are set each frame on this object's own copy of the material.
        if (scriptChangeWorld.worldToggle == false && active)
        {
            b_Collider.enabled = true;
            goRenderer.material.color = (new Color(1, 1, 1, 1));
            goRenderer.material.shader = shader2;
        }

        if (scriptChangeWorld.worldToggle == true && active)
        {
            b_Collider.enabled = false;
            goRenderer.material.color = new Color(1, 1, 1, 0.39f);
            goRenderer.material.shader = shader1;
        }
    }
}
