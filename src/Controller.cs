using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using InControl;

/// <summary>
/// Player hero driven by keyboard, mouse and InControl pad input: one-tile moves, an aimed basic
/// attack, and a special that spends Energy. Subclasses override Inputs, Special and ApplySpecial.
/// </summary>
public class Controller : MonoBehaviour
{
    /// <summary>
    /// True while AutoMovement runs. Update skips all input until the move ends, so moves can't
    /// stack mid-slide.
    /// </summary>
    private bool isProcessing;           
    /// <summary>
    /// Seconds for one tile step; AutoMovement divides elapsed time by this, so 0.25 means a step
    /// takes a quarter second.
    /// </summary>
    private float MovementTime = 0.25f;  // The more the value increases, the slower the mouvement will be
    /// <summary>
    /// Read from the animated child in Awake. Its sign is flipped to face left or right, so the
    /// sprite must start facing right.
    /// </summary>
    private float StartScaleX;           // Base Scale of the Character
    public int Energy = 5;              // Energy variable
    private int maxEnergy = 5;          // Max Energy normal 5
    private float EnergyHealTic = 1f;
    private float nextHealTime = 0f;

    //Attack Default Variables

     protected float attackRange = 0.5f;
    /// <summary>
    /// Game time after which attacks are accepted again; 0 lets the first attack through at once.
    /// </summary>
    protected float TimeBeforeAttack = 0f;
    private float cd = 0.5f;

    // Special Default Variables

    protected float TimeBeforeSpecial = 0f;
    protected float cdSpecial = 1f;
    /// <summary>
    /// Special needs Energy &gt;= EnergyCost; with 5 max and cost 2, two specials fit in a full
    /// bar.
    /// </summary>
    protected int EnergyCost = 2;        // Energy cost
    private float SpecialRange = 1.6f;  
    
    protected Preview preview;           // target
    public bool CantMove;                // Flag
    private Transform child;             // Transform Child;
    protected Animator anim;             // Animator 
    protected Timer timer;               // The timer variable
    public GameObject circle;            // The object the filled when cd is over

    protected CooldownUIScript cooldown;   // The variable of the cooldown script
    public int dudesnbr = 0;                // The int that match with the dude cooldown icon;



    // FX

    public GameObject fx_energy;
    public GameObject fx_attack;
    public GameObject fx_special;


    /// <summary>
    /// Needs a Timer and a CooldownUIScript in the scene plus Animator and Preview children; a
    /// missing one makes later calls throw.
    /// </summary>
    private void Awake()                    // Function Awake
    {
        timer = FindObjectOfType<Timer>();          // Timer object is the first object with the script Timer
        // Any inspector value of Energy is overwritten here, so the hero always starts full.
        Energy = maxEnergy;                         // Set energy to 5

        anim = GetComponentInChildren<Animator>();          // The Animator of the object that is child of the controller
        preview = GetComponentInChildren<Preview>();       // The Preview of the object that is child of the controller (tile target)
        // The aim marker stays hidden until Attack or Special shows it.
        preview.gameObject.SetActive(false);                // Active tile target desactivated

        child = anim.transform;                             // The child object with the Animator
        StartScaleX = child.localScale.x;                   // Orientation of the sprite

        cooldown = FindObjectOfType<CooldownUIScript>();    // Cooldown object is the first object with the script Cooldown
    }

    private void OnEnable()        // When script Controller is enabled
    {
        circle.SetActive(true);     // Ready to use ability circle is active
    }

    void Update()                  // Function Update
    {
        if(!isProcessing)          // if we are doing nothing
        {
            Inputs();              // Start the Control Mgmt
        }
    }
    /// <summary>
    /// Only movement is gated by Constants.Tic and timer.gameOn; attack, special and cancel are
    /// read every frame while not moving.
    /// </summary>
    protected virtual void Inputs()        // Function Inputs
    {
        InputDevice device = InputManager.ActiveDevice;             // Get the active controller device
        if (Constants.Tic && timer.gameOn)                          // Constant tick pause the controls
        {
            if (CantMove == false)                                 // if we are allowed to move
            {
                // Keyboard and both sticks are summed, so any source past the 0.2 dead zone moves
                // the hero. Opposite inputs can cancel out.
                float x = Input.GetAxis("Horizontal") + device.LeftStickX + device.RightStickX;     // Get value of the axis X controllers (MKB and Control + Stick)
                float z = Input.GetAxis("Vertical") + device.LeftStickY + device.RightStickY;       // Get value of the axis Y controllers (MKB and Control + Stick)

                                                                                // Check in wich control possibility a choice has been done

                if (Mathf.Abs(x) > Mathf.Abs(z))                                // If the value of the X > value of the Y, the X will attribute the horizontal Mouvement
                {
                    if (x < -0.2f)                                              // If the value of the X < 0
                    {
                        Move(-Constants.metric, 0);                             // Move X = - Constant.metric
                    }
                    else if (x > 0.2f)
                    {
                        Move(Constants.metric, 0);                              // Move X = + Constant.metric
                    }
                }

                else if (Mathf.Abs(x) <= Mathf.Abs(z))                          // If the value of the X = value of the Y, the Y will attribute the deep Mouvement
                {
                    if (z < -0.2f)                                              // If the value of the Y < 0
                    {
                        Move(0, -Constants.metric);                             // Move Y = - Constant.metric
                    }
                    else if (z > 0.2f)
                    {
                        Move(0, Constants.metric);                              // Move Y = + Constant.metric
                    }
                }
            }
        }
                #region Attack
                // Attack Button          // Attack Button : Mouse click left           or Right Trigger Controller                 or            Action1 controller
                if (Time.time > TimeBeforeAttack)                            // Check if the cooldown is finished
                {
                    // Press starts aiming; while the preview already has a tile, the same press
                    // fires at once.
                    if (Input.GetButtonDown("Attack") || device.RightTrigger || device.Action1)     // Check if we use triggers
                    {
                        Attack();                                            // Call the attack function
                    }
                    // Release here only hides the preview. Firing needs a later press with a tile
                    // selected.
                    if (Input.GetButtonUp("Attack") || device.RightTrigger.WasReleased || device.Action1.WasReleased)  // Check if we release the triggers Button
                    {
                        Release();                                           // Activate the release function
                    }
                }
                #endregion

                #region Special
                // Energy is checked before the press, so the special never runs the bar below
                // zero.
                if (Time.time > TimeBeforeSpecial && Energy >= EnergyCost)       // Check if the cooldown is finished
            {
                if (Input.GetButton("Special") || device.LeftTrigger || device.Action3)// Check if we use triggers
                {
                    ApplySpecial();                                         // Activate the special function
                }
            }

                #endregion

                // Space or Action2 cancels aiming regardless of cooldowns.
                if (Input.GetKey(KeyCode.Space) || device.Action2)              // Cancel the aiming
                {
                    Release();                                                  // Return the char to a normal base state
                }
    }

    /// <summary>
    /// Flips the sprite for horizontal moves only, then starts a move if the target tile is free. A
    /// vertical move keeps the last facing.
    /// </summary>
    protected void Move(float x, float z)           // Move Functions
    {
        

                                            // Animation Part
                                                    // Rotate The object according to the move direction
        if (x < 0)
        {
            child.localScale = new Vector3(-StartScaleX, child.localScale.y, child.localScale.z);
        }
        else if (x > 0)
        {
            child.localScale = new Vector3(StartScaleX, child.localScale.y, child.localScale.z);
        }

        // One step is Constants.metric world units on x or z; y is kept.
        Vector3 destination = transform.position + new Vector3(x, 0f, z); // The destination is the position of the object + the x and z positions.
        
        if (checkTile(destination))             // We call check tile to check wheter there is no tile
        {
            StartCoroutine(AutoMovement(destination));      // start the movement to the destination position
        }
    }
    /// <summary>
    /// Returns false if any tile within 0.75 of the spot reports Occuped. A spot with no tile near
    /// it counts as free, so this doesn't keep the hero on the grid.
    /// </summary>
    protected bool checkTile(Vector3 Destination)       // Check tile Function
    {
        // Scans the whole scene on every call; cost grows with tile count.
        TileBehaviour[] _tiles = FindObjectsOfType<TileBehaviour>();        // Get all the different tiles that are in the scene
        foreach(TileBehaviour tile in _tiles)                // Check all of them
        {
            if (Vector3.Distance(tile.transform.position, Destination) <= 0.75f )        // if the distance beetween the tile and the moovement is less or equal than 0.75f (75 cm) === compare the moovement to an tile supossed position, and not the actual position
            {
                if (tile.Occuped())                                                     // check if the occuped function of the tile return true (tile occuped by a special => cant move there)
                {
                    return false;                                                       // if yes, return false
                }
            }
        }

        return true;                                                                    //Else, return true
    }

    IEnumerator AutoMovement(Vector3 destination)               // Movement Function
    {
        anim.SetBool("Walk", true);                             // Start the Walk Animation with a bool var

        // Set only after the walk bool, but before any yield, so no input frame sees the flag
        // clear mid-move.
        isProcessing = true;                                    // Check the processing
        float startTime = Time.time;                            // Recup the start Time

        Vector3 start = transform.position;                     // Recup the start position
        float t = (Time.time - startTime) / MovementTime;       // Calc total time ellapsed

        // Lerp the two vector positions by the total time
        while (t <= 1.0f)                                       
        {
            t = (Time.time - startTime) / MovementTime;
            Vector3 pos = Vector3.Lerp(start, destination, t);
            transform.position = pos;
            yield return null;
        }

        anim.SetBool("Walk", false);                            // Chang the Bool Var to stop the Walk Animation  
        isProcessing = false;                                   // The processing has ended
    }             

 


                                        #region Attack
    /// <summary>
    /// Locks movement while aiming; fires only if the preview already has a tile, as GetActiveTile
    /// 0 means none.
    /// </summary>
    protected void Attack()                         // Function Attack
    {
        // Enable the target
        preview.gameObject.SetActive(true);

        //Paralyze the character in place
        CantMove = true;

        //Check if a target is selected 
        //if yes, preparer to attack
        if (preview.isActiveAndEnabled && preview.GetActiveTile() != 0)
        {

            ApplyAttack();
            
        }

    }
    
    /// <summary>
    /// The end-of-attack block runs even with no tile, so a call without a target still starts the
    /// cooldown and releases aim.
    /// </summary>
    protected void ApplyAttack()              // Apply Attack  //  Void Function
    {
        if (preview.GetActiveTile() != 0)
        {
            // Fx
            Vector3 pos = preview.selections[preview.GetActiveTile()].transform.position;           // Get Tile in witch it will attack on
            // The FX uses the tile's x and z but the hero's height.
            Vector3 spawnFxPosition = new Vector3(pos.x, transform.position.y, pos.z);              // Get pos to set FX
            Instantiate(fx_attack, spawnFxPosition, rotationBetween2(transform.position, pos));     // Instantiate the attack FX
            Rotate(pos);                                                                            // SetRotation

            anim.SetTrigger("Attack");                                                   // Start the Attack Animation                           

            EnemyHealth[] dudes = FindObjectsOfType<EnemyHealth>();                       // Get All the enemy 

            #region Check Enemies on tile and call a function for their defeat

            foreach (EnemyHealth dude in dudes)                                           //check if there is an enemy on the tile
            {
                // Every enemy nearer than attackRange (0.5) to the tile centre dies, which can be
                // more than one.
                if (Vector3.Distance(pos, dude.transform.position) < attackRange)         //if the distance between the tile and a dude position is less than the atack range, the dude is defeat
                {
                    dude.Death();

                }
            }
            #endregion
        }

        #region Free Control At the end

        // With cd 0.5 the next attack is accepted half a second later.
        TimeBeforeAttack = Time.time + cd;                                   // Cooldown of the attack            
        CantMove = false;                                                    // Allow to move char
        preview.gameObject.SetActive(false);                                 // Deactive the Target
        #endregion
    }

    /// <summary>
    /// Snaps a direction to one of four yaws on the larger axis. A tie or a zero vector gives
    /// identity. It maps x+ to 0 and z+ to 270, unlike rotationBetween2.
    /// </summary>
    public static Quaternion rotationBetween(Vector3 posA, Vector3 posB)
    {
        Quaternion rot = Quaternion.identity;
        Vector3 direction = posB - posA;

        if(Mathf.Abs(direction.x) > Mathf.Abs(direction.z)) // check axis with more movement to rotate at the good axis
        {
            if(direction.x < 0)
            {
                rot = Quaternion.Euler(0, 180, 0); 
            }
            else if (direction.x > 0)
            {
                rot = Quaternion.Euler(0, 0, 0);
            }
        }
        else if (Mathf.Abs(direction.x) < Mathf.Abs(direction.z))
        {
            if (direction.z < 0)
            {
                rot = Quaternion.Euler(0, 90, 0);
            }
            else if (direction.z > 0)
            {
                rot = Quaternion.Euler(0, 270, 0);
            }
        }

        return rot;
    }
    /// <summary>
    /// Same four-way snap with x+ at 90 and z+ at 0. The basic attack FX uses this one.
    /// </summary>
    public static Quaternion rotationBetween2(Vector3 posA, Vector3 posB)
    {
        Quaternion rot = Quaternion.identity;
        Vector3 direction = posB - posA;

        if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z)) // check axis with more movement to rotate at the good axis
        {
            if (direction.x < 0)
            {
                rot = Quaternion.Euler(0, 270, 0);
            }
            else if (direction.x > 0)
            {
                rot = Quaternion.Euler(0, 90, 0);
            }
        }
        else if (Mathf.Abs(direction.x) < Mathf.Abs(direction.z))
        {
            if (direction.z < 0)
            {
                rot = Quaternion.Euler(0, 180, 0);
            }
            else if (direction.z > 0)
            {
                rot = Quaternion.Euler(0, 0, 0);
            }
        }

        return rot;
    }

    protected void Release()                                        // Return the char to a normal base state
    {
        CantMove = false;
        preview.gameObject.SetActive(false);
    }

    #endregion

    #region Special
    /// <summary>
    /// Stuns every enemy within SpecialRange (1.6) of the hero with no aiming. The base Inputs
    /// calls ApplySpecial, which does the same.
    /// </summary>
    public virtual void Special()                                      //Function Special (return someting and then an attack) testing purpose) For example the archer
    {

        // The UI cooldown runs on this object, so disabling the hero stops the icon fill.
        StartCoroutine(cooldown.Cooldown(dudesnbr, cdSpecial));                         // Link to the Cooldown script to start the cooldown of the special un the UI

        Instantiate(fx_special, transform.position, Quaternion.identity);
        Energy = Energy - EnergyCost;

        CantMove = false;

        anim.SetTrigger("Special");                                                  // Start the Si Animation
        TimeBeforeSpecial = Time.time + cdSpecial;

        EnemyBehaviour[] dudes = FindObjectsOfType<EnemyBehaviour>();                // Get All the enemy 

        #region Check Enemies on tile and call function of stun

        foreach (EnemyBehaviour dude in dudes)                                       //check if there is an enemy on the tile
        {
            if (Vector3.Distance(dude.transform.position, transform.position) < SpecialRange)     //if the distance between the tile and a dude position is less than the atack range, the dude is stun
            {
                dude.Stun();
            }
        }

        #endregion

    }

    public virtual void ApplySpecial()                                      //Function Applyspecial (testing purpose) For example the scout
    {

        StartCoroutine(cooldown.Cooldown(dudesnbr, cdSpecial));                         // Link to the Cooldown script to start the cooldown of the special un the UI


        Instantiate(fx_special, transform.position, Quaternion.identity);
        Energy = Energy - EnergyCost;

        CantMove = false;

        anim.SetTrigger("Special");                                                  // Start the Si Animation
        TimeBeforeSpecial = Time.time + cdSpecial;

        EnemyBehaviour[] dudes = FindObjectsOfType<EnemyBehaviour>();                // Get All the enemy 

        #region Check Enemies on tile and call function of stun

        foreach (EnemyBehaviour dude in dudes)                                       //check if there is an enemy on the tile
        {
            if (Vector3.Distance(dude.transform.position, transform.position) < SpecialRange)     //if the distance between the tile and a dude position is less than the atack range, the dude is stun
            {
                dude.Stun();
            }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Gains at most one Energy per EnergyHealTic (1 s) while Constants.Tic is true; nothing
    /// happens at max Energy. The timer only restarts on a gain.
    /// </summary>
    public void GetEnergy()                                         // Function that get the energy per sec on an enemy killed
    {
        if (Constants.Tic && nextHealTime < Time.time)                                     // Comp a constant tic to wait for
        {
            if (Energy < maxEnergy)                                              // if energy is < max energy
            {
                Instantiate(fx_energy, transform.position, Quaternion.identity);    // instantiate the dude a fx of enery gained
                Energy = Energy + 1;                                                // Add 1 to 1 sec delta time in energy cost 
                nextHealTime = Time.time + EnergyHealTic;                           // Wait another sec
            }
        }
    }

    /// <summary>
    /// Hides the ready circle and aim marker so a disabled hero leaves no UI behind.
    /// </summary>
    private void OnDisable()         // On script disable
    {
        circle.SetActive(false);    //Ability charged circle is disabled
        preview.gameObject.SetActive(false);        // Preview object is disabled
    }

    /// <summary>
    /// Sets facing only from the x difference; a target straight along z keeps the current facing.
    /// </summary>
    protected void Rotate(Vector3 LookAt)                     // Rotate the object relative to where he is going to attack on
    {
        if (LookAt.x - transform.position.x < 0)
        {
            child.localScale = new Vector3(-StartScaleX, child.localScale.y, child.localScale.z);
        }
        else if (LookAt.x - transform.position.x > 0)
        {
            child.localScale = new Vector3(StartScaleX, child.localScale.y, child.localScale.z);
        }
    }

}
