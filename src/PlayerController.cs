/*
 * Drives a Rigidbody player. FixedUpdate reads the movement axes and keeps the last nonzero
 * direction, which fades toward zero after release. It then moves the body with MovePosition,
 * pushes it sideways with a force and caps its velocity at maxSpeed. Holding Space charges
 * JumpMultiplier, shown on jumpBar, and releasing it sets an upward velocity if canJump is set.
 * Collisions with objects tagged Ground or on layer 9 switch canJump on and off, and SCR_WallRun
 * also writes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public float speed = 3;
    public bool canJump = true;
    public float maxSpeed = 15;
    public float minJumpRatio = 0.5f;
    public float maxJumpTime = 1f;
    public float brakeRatio = 0.9f;
    public float groundValue = 2f;
    public float maxMultiplier = 15f;
    public float JumpMultiplier = 5f;
    public float jumpSpeed;
    public bool isJumping = false;

    public Image jumpBar;

    Rigidbody rb;
    float startJumpTime;

    Vector3 movement;

    public float _MovementDecay = 0.1f;
    private float _LastHorizontal;
    private float _LastVertical;
    public float _CurrentSpeed;

    private void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }
    private void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    private void Update()
    {
        //la partie qui gere le jump avec la "jauge"
        if (Input.GetKey(KeyCode.Space))
        {
            isJumping = true;
            // A new BoostTimer is queued for every frame Space is held. Each one adds 0.5 after
            // 0.05 seconds if the multiplier is at most maxMultiplier. The check comes before the
            // add, so from 15 one more step gives 15.5.
            StartCoroutine(BoostTimer());
        }
        if (Input.GetKeyUp(KeyCode.Space) && isJumping)
        {
            if (canJump == true)
            {
                // Assigns the whole velocity, so any horizontal speed is dropped at the moment of
                // the jump.
                rb.velocity = JumpMultiplier * Vector3.up;
            }
            isJumping = false;
            // Resets the charge, and StopAllCoroutines cancels pending BoostTimer steps so none
            // add to the fresh value.
            JumpMultiplier = groundValue;
            StopAllCoroutines();
        }
        if (UnityEngine.Input.GetKeyDown("escape"))
        {
            Cursor.lockState = CursorLockMode.None;
        }
        if (Input.GetButtonDown("Fire1"))
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        // Maps a multiplier of 5 to an empty bar and maxMultiplier to a full one. With the
        // defaults, 10 gives (10 - 5) / (15 - 5) = 0.5.
        jumpBar.fillAmount = (JumpMultiplier - 5) / (maxMultiplier - 5);
    }

    IEnumerator BoostTimer()
    {
        yield return new WaitForSeconds(0.05f);
        if(JumpMultiplier <= maxMultiplier)
        {
            JumpMultiplier += 0.5f;
        }
    }

    private void FixedUpdate() //partie qui gère le "joystick"
    {
        float hMove = Input.GetAxisRaw("Horizontal");
        float vMove = Input.GetAxisRaw("Vertical");

        if(canJump == false)
        {
            // While airborne, backward input is dropped, so only forward and sideways steering
            // apply.
            if (vMove == -1)
            {
                vMove = 0;
            }
        }

        if (hMove != 0)
        {
            _LastHorizontal = hMove;
        }
        else
        {
            // With _MovementDecay 0.1, each physics step keeps 90 percent: 1 becomes 0.9, then
            // 0.81, so the direction fades instead of stopping at once.
            _LastHorizontal = Mathf.Lerp(_LastHorizontal, 0f, _MovementDecay);
        }

        if (vMove != 0)
        {
            _LastVertical = vMove;
        }
        else
        {
            _LastVertical = Mathf.Lerp(_LastVertical, 0f, _MovementDecay);
        }

        Move(hMove, vMove);

        if (rb.velocity.magnitude > maxSpeed) // je regle la vélocité maximale
        {
            // Rescales the whole velocity, vertical part included, so falls and jumps are capped
            // too.
            rb.velocity = rb.velocity.normalized * maxSpeed;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Ground" || collision.gameObject.layer == 9)
        {
            canJump = true;
        }
    }
    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.tag == "Ground" || collision.gameObject.layer == 9)
        {
            canJump = false;
            // Leaving the ground also clears any jump charge.
            JumpMultiplier = groundValue;
        }
    }

    void Move(float horizontal, float vertical)
    {
        // _CurrentSpeed is 1 while any axis is pressed, and otherwise drops by 0.1 per step,
        // reaching 0 after ten steps.
        if (horizontal != 0 || vertical != 0)
        {
            _CurrentSpeed = 1f;
        }
        else
        {
            _CurrentSpeed -= _MovementDecay;
            if (_CurrentSpeed < 0f)
            {
                _CurrentSpeed = 0f;
            }
        }

        movement = (_LastVertical * transform.forward) + (_LastHorizontal * transform.right);
        movement = movement.normalized * (speed * _CurrentSpeed * Time.deltaTime); //je déplace le joueur de tel manière en donnant le "mouvement", avec la vitesse multiplié par (et bien) -
        //la vitesse actuelle calculer dans "_CurrentSpeed"
        rb.MovePosition(rb.position + movement);
        // Braking depends only on the horizontal axis. With brakeRatio 0.9, the x and z velocity
        // lose a tenth each step while y is kept.
        if (horizontal == 0)
            rb.velocity = new Vector3(rb.velocity.x * brakeRatio, rb.velocity.y, rb.velocity.z * brakeRatio);
        //pour le freinage, si le horizontal (left/right) n'est pas appuyer, la vélocité horizontale se multiplie par la variable brakeRatio

        rb.AddForce(transform.right * speed * horizontal);
        //permet d'avancer selon l'axe du x
    }
}
