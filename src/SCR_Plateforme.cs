/*
 * Moves a platform back and forth along its local right axis (side true) or up axis (side false).
 * After movementTimer seconds it flips rightMovement and restarts the timer.
 */
using UnityEngine;

public class SCR_Plateforme : MonoBehaviour
{
    public float movementTimer;
    public float speed;
    public bool rightMovement;
    public GameObject player;
    float timer;
    public bool side = true; //cote = side en anglais, true = de coté, false = en hauteur

    private void Start()
    {
        timer = 0;
    }
    void FixedUpdate()
    {
        // In FixedUpdate, deltaTime is the fixed step. With a 0.02 second step and movementTimer
        // 2, each leg lasts about 100 steps and covers 100 times speed.
        timer += Time.deltaTime;
        if (side == true)
        {
            if (timer < movementTimer && rightMovement == true)
            {
                // Translate works in local space by default, so a rotated platform moves along its
                // own axes.
                transform.Translate(Vector3.right * speed); 
            }
            if (timer < movementTimer && rightMovement == false)
            {
                transform.Translate(-Vector3.right * speed);
            }
            if(timer >= movementTimer)
            {
                if (rightMovement == true)
                {
                    rightMovement = false;
                }
                else
                {
                    rightMovement = true;
                }
                timer = 0;
            }
            
        }
        // The vertical branch uses the same timing, with rightMovement true meaning up.
        if (side == false)
        {
            if (timer < movementTimer && rightMovement == true)
            {
                transform.Translate(Vector3.up * speed); 
            }
            if (timer < movementTimer && rightMovement == false)
            {
                transform.Translate(-Vector3.up * speed);
            }
            if (timer >= movementTimer)
            {
                if (rightMovement == true)
                {
                    rightMovement = false;
                }
                else
                {
                    rightMovement = true;
                }
                timer = 0;
            }
        }
    }
}
