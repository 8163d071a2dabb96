/*
 * Moves a CharacterController player from the movement axes and runs a curve-driven jump as a
 * coroutine. It also sets speed from the energy in SCR_Battery on the same object. Update runs
 * movement before Sprint, so speed changes made by Sprint apply on the next frame. While airborne
 * and not jumping it sets the global Physics.gravity to -33 on y, and otherwise back to -9.81.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public CharacterController cController;
    public float speed;
    public float sprintSpeed;
    public float baseSpeed;
    private bool isJumping;
    public AnimationCurve jumpFallOff;
    public float jumpMultiplier;
    SCR_Battery scriptBattery;

    private void Awake()
    {
        cController = GetComponent<CharacterController>();
        // baseSpeed keeps the starting speed so Sprint can return to it after changing speed.
        baseSpeed = speed;
        scriptBattery = GetComponent<SCR_Battery>();
    }
    private void Update()
    {
        PlayerMovement();
        Sprint();
    }
    public void PlayerMovement()
    {
        //Mouvements de bases
        float vertMove = Input.GetAxis("Vertical") * speed; //je récupere le "joystick"
        float horizMove = Input.GetAxis("Horizontal") * speed;

        Vector3 forwardMove = transform.forward * vertMove;
        Vector3 rightMove = transform.right * horizMove;

        cController.SimpleMove(forwardMove + rightMove);

        JumpInput();

        //je rajoute la gravité
        if (!cController.isGrounded)
        {
            // In the air a second Move reuses a vector that already holds speed and multiplies by
            // speed again, so airborne motion grows with the square of speed.
            cController.Move((forwardMove + rightMove) * speed * Time.deltaTime);
        }
        if (!cController.isGrounded && !isJumping)
        {
            Physics.gravity = new Vector3(0, -33, 0);
        }
        else
        {
            Physics.gravity = new Vector3(0, -9.81f, 0);
        }
    }

    private void JumpInput()
    {
        if (Input.GetKeyDown(KeyCode.Space) && !isJumping)
        {
            isJumping = true;
            StartCoroutine(JumpEvent());
        }
    }
    private IEnumerator JumpEvent()
    {
        // slopeLimit is raised to 90 for the jump and set to 45 when it ends.
        cController.slopeLimit = 90;
        float timeInAir = 0;

        do
        {
            // jumpFallOff gives upward speed by time in the air, scaled by jumpMultiplier. The
            // do-while runs at least once, so the first frame rises even while grounded. The loop
            // stops on landing or on hitting something above.
            float jumpForce = jumpFallOff.Evaluate(timeInAir);
            cController.Move(Vector3.up * jumpForce * jumpMultiplier * Time.deltaTime);
            timeInAir += Time.deltaTime;
            yield return null;
        }
        while (!cController.isGrounded && (cController.collisionFlags & CollisionFlags.Above) == 0);
        isJumping = false;
        cController.slopeLimit = 45;
    }

    private void Sprint()
    {
        // Below a quarter of maxEnergy (12.5 with the default 50), speed drops to three quarters
        // of baseSpeed.
        if (scriptBattery.currentEnergy <= scriptBattery.maxEnergy * 0.25f)
        {
            speed = baseSpeed * 0.75f;
        }
        // With Left Shift and W held on the ground, speed becomes sprintSpeed and each frame adds
        // deltaTime to currentEnergy. At or below a quarter it adds twice that and speed is three
        // quarters of sprintSpeed.
        if(Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.W) && cController.isGrounded == true)
        {
            speed = sprintSpeed;
            if(scriptBattery.currentEnergy >= scriptBattery.maxEnergy)
            {
                scriptBattery.currentEnergy += Time.deltaTime;
            }
            if(scriptBattery.currentEnergy <= scriptBattery.maxEnergy && scriptBattery.currentEnergy >= scriptBattery.maxEnergy * 0.25f)
            {
                sprintSpeed = sprintSpeed * 1f;
                scriptBattery.currentEnergy += Time.deltaTime;
            }
            if(scriptBattery.currentEnergy <= scriptBattery.maxEnergy * 0.25f)
            {
                speed = sprintSpeed * 0.75f;
                scriptBattery.currentEnergy += Time.deltaTime * 2f;
            }
        }
        // On releasing Shift or leaving the ground, speed returns to baseSpeed, or three quarters
        // of it at or below a quarter of maxEnergy.
        if (Input.GetKeyUp(KeyCode.LeftShift) || cController.isGrounded == false)
        {
            if (scriptBattery.currentEnergy >= scriptBattery.maxEnergy * 0.25f)
            {
                speed = baseSpeed;
            }
            if (scriptBattery.currentEnergy <= scriptBattery.maxEnergy * 0.25f)
            {
                speed = baseSpeed * 0.75f;
            }
        }
       
    }
}
