/*
 * Each frame while active is true, sets the collider on and the Glow shader with opaque white when
 * the player's worldToggle is true. When it is false, it turns the collider off and uses Standard
 * with white at 0.39 alpha. There is no touch countdown here.
 */
using UnityEngine;

public class SCR_WorldBTuto : MonoBehaviour
{
    GameObject player;
    SCR_ChangeWorld scriptChangeWorld;

    /// <summary>
    /// This class never sets it false; once it is false, Update leaves the collider, colour and
    /// shader as they last were.
    /// </summary>
    public bool active = true;
    public Material worldB;
    private Shader standardShader;
    private Shader glowShader;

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

        standardShader = Shader.Find("Standard");
        glowShader = Shader.Find("Glow");
    }

    void Update()
    {
        // The shader and the colour are set each frame on this object's own copy of the material.
        if (scriptChangeWorld.worldToggle == true && active)
        {
            b_Collider.enabled = true;
            goRenderer.material.color = (new Color(1, 1, 1, 1));
            goRenderer.material.shader = glowShader;
        }

        if (scriptChangeWorld.worldToggle == false && active)
        {
            b_Collider.enabled = false;
            goRenderer.material.color = new Color(1, 1, 1, 0.39f);
            goRenderer.material.shader = standardShader;
        }
    }
}
