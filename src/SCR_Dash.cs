/*
 * On Fire1 with a full cooldown, moves the CharacterController along the camera's forward
 * direction at distance units per second for timeToApplyForce seconds. The cooldown refills over
 * time and both images show its fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class SCR_Dash : MonoBehaviour
{
    public float distance;
    public float maxCooldown;
    public float currentCooldown;
    public float timeToApplyForce;
    public bool isDashing;
    public GameObject playerCamera;

    public Image dashImage;
    public Image dashCenter;

    CharacterController cC;

    float currentTimeToApply;

    Vector3 cameraForwardDash;
    void Start()
    {
        cC = GetComponent<CharacterController>();
        currentCooldown = maxCooldown;
    }
    void Update()
    {
        if(Input.GetButtonDown("Fire1") && currentCooldown >= maxCooldown)
        {
            currentCooldown = 0;
            currentTimeToApply = timeToApplyForce;
            // The direction is stored at the press, so turning mid-dash does not steer it. Its
            // vertical part is kept, so looking up dashes upward.
            cameraForwardDash = playerCamera.transform.forward.normalized;
        }
        //cooldown apres le dash
        if(currentCooldown <= maxCooldown)
        {
            currentCooldown += Time.deltaTime;
            dashImage.fillAmount = currentCooldown / maxCooldown;
            dashCenter.fillAmount = currentCooldown / maxCooldown;
            if (cC.isGrounded == true)
            {
                // On the ground the cooldown completes at once, so waiting only applies while
                // airborne.
                currentCooldown = maxCooldown;
            }
        }
        //partie qui gere le mouvement du dash
        if(currentTimeToApply > 0)
        {
            isDashing = true;
            currentTimeToApply -= Time.deltaTime;
            cC.Move(cameraForwardDash * Time.deltaTime * distance);
        }
        if (currentTimeToApply <= 0)
        {
            isDashing = false;
        }

    }
}
