/*
 * Scrolls this renderer's main texture offset linearly with time, by scrollX and scrollY units per
 * second.
 */
using UnityEngine;

public class SCR_ScrollTex : MonoBehaviour
{
    public float scrollX = 0.5f;
    public float scrollY = 0.5f;

    void Update()
    {
        float x = Time.time * scrollX;
        float y = Time.time * scrollY;

        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(x, y);
    }
}
