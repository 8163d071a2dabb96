/*
 * Starts a timed wall run when Left Shift is pressed beside a wall tagged WallRun, found by 2-unit
 * rays to the left and right. A hit turns off Rigidbody gravity, sets PlayerController.canJump and
 * swaps the main camera for a tilted one. After runTime seconds, a coroutine undoes each of these.
 * wallRunOn keeps a new run from starting until the current one ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SCR_WallRun : MonoBehaviour
{
    public Camera Principale;
    public Camera TiltGauche;
    public Camera TiltDroite;

    public float wallPush;
    public float runTime = 0.5f;
    
    private bool isWallR;
    private bool isWallL;

    //variables pour le raytracing
    private RaycastHit hitR;
    private RaycastHit hitL;

    Rigidbody rb;
    PlayerController scriptPlayerController;

    //variable qui permet de se sauvegarder dans un booleen pour la coroutines
    private bool wallRunOn;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        scriptPlayerController = GetComponent<PlayerController>();
        // Only one of the three cameras is enabled at a time, starting with the main one.
        Principale.enabled = true;
        TiltDroite.enabled = false;
        TiltGauche.enabled = false;
    }

    void Update()
    {
        wallRun();
    }

    void wallRun()
    {
        //ici donc, on insert le "Left Sfhit" pour que le joueur WallRun vers la GAUCHE (left en anglais)
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            // The left side is checked first. If it starts a run, wallRunOn is already true, so
            // the right check cannot start a second one on the same press.
            if (Physics.Raycast(transform.position, -transform.right, out hitL, 2))
            {
                //si le raytracing se heurte a un mur autorisé au wallrun, ça bouge la cam pour ce produire puis stop ce previligé
                if(hitL.collider.tag == "WallRun" && wallRunOn == false)
                {
                    isWallL = true;
                    isWallR = false;
                    rb.useGravity = false;
                    wallRunOn = true;
                    scriptPlayerController.canJump = true;
                    Principale.enabled = false;
                    // A wall on the left enables TiltDroite, and a wall on the right enables
                    // TiltGauche.
                    TiltDroite.enabled = true;
                    TiltGauche.enabled = false;

                    StartCoroutine(afterRunLeft());
                }
               
            }
            if (Physics.Raycast(transform.position, transform.right, out hitR, 2))
            {
                if (hitR.collider.tag == "WallRun" && wallRunOn == false)
                {
                    isWallL = false;
                    isWallR = true;
                    rb.useGravity = false;
                    wallRunOn = true;
                    scriptPlayerController.canJump = true;
                    Principale.enabled = false;
                    TiltDroite.enabled = false;
                    TiltGauche.enabled = true;

                    StartCoroutine(afterRunRight());
                }  
            }
        }
    }
    IEnumerator afterRunLeft()
    {
        yield return new WaitForSeconds(runTime);
        Principale.enabled = true;
        TiltDroite.enabled = false;
        TiltGauche.enabled = false;
        isWallL = false;
        isWallR = false;
        rb.useGravity = true;
        wallRunOn = false;
        // canJump is cleared when the run ends, so jumping again needs ground contact, which
        // PlayerController detects in OnCollisionEnter.
        scriptPlayerController.canJump = false;
    }
    IEnumerator afterRunRight()
    {
        yield return new WaitForSeconds(runTime);
        Principale.enabled = true;
        TiltDroite.enabled = false;
        TiltGauche.enabled = false;
        isWallL = false;
        isWallR = false;
        rb.useGravity = true;
        wallRunOn = false;
        scriptPlayerController.canJump = false;
    }
}
