using UnityEngine;
using InControl;

/// <summary>
/// Placer hero: the special spawns specialObject on the chosen tile.
/// </summary>
public class ControllerPut : Controller                                 //Inheritance from Controller main Script
{

    public GameObject specialObject;                                    //Object to instantiate witch can be totally diffrent than the char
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



    #region Special
    /// <summary>
    /// Nothing is spent, and no cooldown starts, if the target tile is occupied by checkTile's
    /// rule. Aiming is still released.
    /// </summary>
    public override void ApplySpecial()                                       //Function Applyspecial (testing purpose) For example the scout
    {


        if (preview.GetActiveTile() != 0)
        {
            Vector3 pos = preview.selections[preview.GetActiveTile()].transform.position;
            if (checkTile(pos))
            {
                StartCoroutine(cooldown.Cooldown(dudesnbr, cdSpecial));                         // Link to the Cooldown script to start the cooldown of the special un the UI


                Rotate(pos);
                Energy = Energy - EnergyCost;

                anim.SetTrigger("Special");                                                  // Start the Si Animation
                // Uses the prefab's own rotation, not the hero's facing.
                Instantiate(specialObject, pos, specialObject.transform.rotation);

                TimeBeforeSpecial = Time.time + cdSpecial;
            }
        }
        CantMove = false;
        preview.gameObject.SetActive(false);
    }


    #endregion
}
