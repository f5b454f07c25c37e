using UnityEngine;
using InControl;

/// <summary>
/// Line-shot hero: the special is aimed like the attack and hits Range tiles in a row.
/// </summary>
public class ControllerFire : Controller                        //Inheritance from Controller main Script
{
    private int Range = 3;

    protected override void Inputs()
    {
        InputDevice device = InputManager.ActiveDevice;
        if (Constants.Tic && timer.gameOn)
        {
            if (CantMove == false)
            {
                float x = Input.GetAxis("Horizontal") + device.LeftStickX + device.RightStickX;
                float z = Input.GetAxis("Vertical") + device.LeftStickY + device.RightStickY;

                if (Mathf.Abs(x) > Mathf.Abs(z))
                {
                    if (x < -0.2f)
                    {
                        Move(-Constants.metric, 0);
                    }
                    else if (x > 0.2f)
                    {
                        Move(Constants.metric, 0);
                    }
                }

                else if (Mathf.Abs(x) <= Mathf.Abs(z))
                {
                    if (z < -0.2f)
                    {
                        Move(0, -Constants.metric);
                    }
                    else if (z > 0.2f)
                    {
                        Move(0, Constants.metric);
                    }
                }
            }
        }
        #region Attack
        // Attack Button : Mouse click left
        if (Time.time > TimeBeforeAttack)
        {
            // Uses GetButton, unlike the base class, so holding Attack keeps trying to fire each
            // frame once a tile is chosen.
            if (Input.GetButton("Attack") || device.RightTrigger || device.Action1)
            {
                Attack();
            }
            if (Input.GetButtonUp("Attack") || device.RightTrigger.WasReleased || device.Action1.WasReleased)
            {
                Release();
            }
        }
        #endregion

        #region Special
        if (Time.time > TimeBeforeSpecial && Energy >= EnergyCost)
        {
            // Holding Special shows the aim marker; it fires once a tile is selected.
            if (Input.GetButton("Special") || device.LeftTrigger || device.Action3)
            {
                Special();
            }
        }

        #endregion

        if (Input.GetKey(KeyCode.Space) || device.Action2)
        {
            Release();
        }
    }

    public override void Special()                                      //Function Special (return someting and then an attack) testing purpose) For example the archer
    {
        preview.gameObject.SetActive(true);

        //Paralyze the character in place
        CantMove = true;

        //Check if a target is selected 
        //if yes, preparer to attack
        if (preview.isActiveAndEnabled && preview.GetActiveTile() != 0)
        {
            ApplySpecial();
        }
    }

    /// <summary>
    /// Energy is spent even if nothing is hit. The cooldown is always set at the end when a tile
    /// was chosen.
    /// </summary>
    public override void ApplySpecial()                                       // ApplySpecial Function  ((testing purpose) For example the archer) (
                                                                              //return someting and then an attack)
                                                                              // Create the effect of type of arrow on a tile 
    {
        if (preview.GetActiveTile() != 0)
        {
            Vector3 pos = preview.selections[preview.GetActiveTile()].transform.position;
            // One tile's offset from the hero is the step for the line; it assumes the selected
            // tile is adjacent.
            Vector3 direction = pos - transform.position;
            Rotate(pos);

            Vector3 spawnFxPosition = new Vector3(pos.x, transform.position.y, pos.z);               // Get pos to set FX
            Instantiate(fx_special, spawnFxPosition, rotationBetween(transform.position, pos));      // Instantiate the FX

            anim.SetTrigger("Special");                                                              // Start the Special animation
            Energy = Energy - EnergyCost;


            // With Range 3 and hero at x=0 aiming x=1, the tiles checked are x=1, 2 and 3.
            for (int i = 0; i < Range; i++)
            {
                EnemyHealth[] dudes = FindObjectsOfType<EnemyHealth>();                  // Get All the enemy 

                #region Check Enemies on tile and call a function for their defeat

                foreach (EnemyHealth dude in dudes)                                       // Check if there is an enemy on the tile
                {
                    if (Vector3.Distance(pos, dude.transform.position) < attackRange)     //if the distance between the tile and a dude position is less than the atack range, the dude is defeat
                    {
                        Rotate(pos);
                        dude.Death();
                        TimeBeforeSpecial = Time.time + cdSpecial;
                    }
                }
            #endregion

                pos += direction;
                // y is reset each step so the probe stays at tile height, not at y plus repeated
                // offsets.
                pos.y = Constants.zero + .25f;
            }
            StartCoroutine(cooldown.Cooldown(dudesnbr, cdSpecial));                         // Link to the Cooldown script to start the cooldown of the special un the UI


            TimeBeforeSpecial = Time.time + cdSpecial;
        }

        CantMove = false;
        preview.gameObject.SetActive(false);
    }
}
