/*
 * Mirrors the world-A behaviour with the toggle inverted: each frame while active is true,
 * worldToggle true makes the object solid and opaque white with Glow, and false makes it
 * non-colliding, 0.39-alpha white with Standard. A player touch starts CountDown, which stops
 * those updates at once and, two seconds later, turns the object black and moves it to layer 9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SCR_WorldB : MonoBehaviour
{
    GameObject player;
    SCR_ChangeWorld scriptChangeWorld;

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
        // The colour and the shader go through .material, which is this object's own copy.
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

     void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            StartCoroutine(CountDown());
        }
    }

    IEnumerator CountDown()
    {
        // Cleared first so Update stops overriding the collider and colour during the wait. Each
        // later player entry starts another CountDown with the same result.
        active = false;
        yield return new WaitForSeconds(2);
        goRenderer.material.color = (new Color(0, 0, 0, 1));
        gameObject.layer = 9;
    }
}
