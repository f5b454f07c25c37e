/*
 * Mirrors four characters' health and energy onto sprite icons each frame. Index 0 is yellow, 1
 * pink, 2 red and 3 green across the Health and Controller arrays and AllCross. Health icons are
 * only ever switched off here, and the cross only on, so regained HP does not restore them. Energy
 * icons are rebuilt from Energy on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector; Update reads all four slots, so each must be set.
    /// </summary>
    public Health[] AllPowerDudesHealth = new Health[4];
    public GameObject[] PinkHealthSprite = new GameObject[3];
    public GameObject[] YellowHealthSprite = new GameObject[3];
    public GameObject[] RedHealthSprite = new GameObject[3];
    public GameObject[] GreenHealthSprite = new GameObject[3];
    /// <summary>
    /// The cross for a character is shown once its HP reaches 0.
    /// </summary>
    public GameObject[] AllCross = new GameObject[4];

    public Controller[] AllPowerDudesEnergy = new Controller[4];
    /// <summary>
    /// Five icons per character, one per energy point.
    /// </summary>
    public GameObject[] PinkEnergySprite = new GameObject[5];
    public GameObject[] YellowEnergySprite = new GameObject[5];
    public GameObject[] RedEnergySprite = new GameObject[5];
    public GameObject[] GreenEnergySprite = new GameObject[5];

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //YELLOW DUDE
        if(AllPowerDudesHealth[0].HP <= 2) YellowHealthSprite[0].SetActive(false);
        // Icons vanish one by one: slot 0 at 2 HP, slot 1 at 1 HP, and slot 2 together with the
        // cross at 0.
        if(AllPowerDudesHealth[0].HP <= 1) YellowHealthSprite[1].SetActive(false);
        if(AllPowerDudesHealth[0].HP <= 0) {
            YellowHealthSprite[2].SetActive(false);
            AllCross[0].SetActive(true);
        }

        // Hides icons from index Energy up to 4, then the checks below show those under it.
        // Example: Energy 3 hides 3 and 4 and shows 0 to 2. Energy 0 hides all; 5 or more skips
        // the loop and shows all; a negative value indexes -1 and throws.
        for(int a=AllPowerDudesEnergy[0].Energy; a<5; a++) YellowEnergySprite[a].SetActive(false);
        // These checks only enable icons, so their high-to-low order does not change the result.
        if(AllPowerDudesEnergy[0].Energy >= 5) YellowEnergySprite[4].SetActive(true);
        if(AllPowerDudesEnergy[0].Energy >= 4) YellowEnergySprite[3].SetActive(true);
        if(AllPowerDudesEnergy[0].Energy >= 3) YellowEnergySprite[2].SetActive(true);
        if(AllPowerDudesEnergy[0].Energy >= 2) YellowEnergySprite[1].SetActive(true);
        if(AllPowerDudesEnergy[0].Energy >= 1) YellowEnergySprite[0].SetActive(true);

        //PINK DUDE
        if(AllPowerDudesHealth[1].HP <= 2) PinkHealthSprite[0].SetActive(false);
        // Same thresholds as yellow, applied to slot 1.
        if(AllPowerDudesHealth[1].HP <= 1) PinkHealthSprite[1].SetActive(false);
        if(AllPowerDudesHealth[1].HP <= 0) {
            PinkHealthSprite[2].SetActive(false);
            AllCross[1].SetActive(true);
        }

        // Same hide-then-show pass as yellow.
        for(int a=AllPowerDudesEnergy[1].Energy; a<5; a++) PinkEnergySprite[a].SetActive(false);
        if(AllPowerDudesEnergy[1].Energy >= 5) PinkEnergySprite[4].SetActive(true);
        if(AllPowerDudesEnergy[1].Energy >= 4) PinkEnergySprite[3].SetActive(true);
        if(AllPowerDudesEnergy[1].Energy >= 3) PinkEnergySprite[2].SetActive(true);
        if(AllPowerDudesEnergy[1].Energy >= 2) PinkEnergySprite[1].SetActive(true);
        if(AllPowerDudesEnergy[1].Energy >= 1) PinkEnergySprite[0].SetActive(true);


        //RED DUDE
        if(AllPowerDudesHealth[2].HP <= 2) RedHealthSprite[0].SetActive(false);
        // Same thresholds as yellow, applied to slot 2.
        if(AllPowerDudesHealth[2].HP <= 1) RedHealthSprite[1].SetActive(false);
        if(AllPowerDudesHealth[2].HP <= 0) {
            RedHealthSprite[2].SetActive(false);
            AllCross[2].SetActive(true);
        }

        // Same hide-then-show pass as yellow.
        for(int a=AllPowerDudesEnergy[2].Energy; a<5; a++) RedEnergySprite[a].SetActive(false);
        if(AllPowerDudesEnergy[2].Energy >= 5) RedEnergySprite[4].SetActive(true);
        if(AllPowerDudesEnergy[2].Energy >= 4) RedEnergySprite[3].SetActive(true);
        if(AllPowerDudesEnergy[2].Energy >= 3) RedEnergySprite[2].SetActive(true);
        if(AllPowerDudesEnergy[2].Energy >= 2) RedEnergySprite[1].SetActive(true);
        if(AllPowerDudesEnergy[2].Energy >= 1) RedEnergySprite[0].SetActive(true);


        //GREEN DUDE
        if(AllPowerDudesHealth[3].HP <= 2) GreenHealthSprite[0].SetActive(false);
        // Same thresholds as yellow, applied to slot 3.
        if(AllPowerDudesHealth[3].HP <= 1) GreenHealthSprite[1].SetActive(false);
        if(AllPowerDudesHealth[3].HP <= 0) {
            GreenHealthSprite[2].SetActive(false);
            AllCross[3].SetActive(true);
        }

        // Same hide-then-show pass as yellow.
        for(int a=AllPowerDudesEnergy[3].Energy; a<5; a++) GreenEnergySprite[a].SetActive(false);
        if(AllPowerDudesEnergy[3].Energy >= 5) GreenEnergySprite[4].SetActive(true);
        if(AllPowerDudesEnergy[3].Energy >= 4) GreenEnergySprite[3].SetActive(true);
        if(AllPowerDudesEnergy[3].Energy >= 3) GreenEnergySprite[2].SetActive(true);
        if(AllPowerDudesEnergy[3].Energy >= 2) GreenEnergySprite[1].SetActive(true);
        if(AllPowerDudesEnergy[3].Energy >= 1) GreenEnergySprite[0].SetActive(true);
    }
}
