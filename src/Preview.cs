/*
 * Shows one of several preview objects according to the current stick or keyboard direction. On
 * frames where Constants.Tic holds, Update picks index 1 to 4 for left, right, down or up and
 * enables only that entry through activate. With no direction it starts returnStart, which
 * rechecks after 0.3 s and falls back to entry 0. GetActiveTile reports the first enabled entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using InControl;

public class Preview : MonoBehaviour
{
    /// <summary>
    /// Needs at least five entries, since activate is called with indices 0 to 4.
    /// </summary>
    public GameObject[] selections;
    /// <summary>
    /// Read by returnStart after its delay, when it holds the device from the most recent Tic
    /// frame.
    /// </summary>
    InputDevice device; 

    void OnEnable()
    {
        activate(0);
    }

    // Update is called once per frame
    void Update()
    {
        if(Constants.Tic) {
            device = InputManager.ActiveDevice;

            // Keyboard axes count past 0.2 and stick axes past 0.4; horizontal is tested before
            // vertical, so a diagonal picks left or right.
            if(Input.GetAxis("Horizontal") < -0.2f || device.LeftStickX < -0.4f || device.RightStickX < -0.4f) {
                 activate(1);
            } else if(Input.GetAxis("Horizontal") > 0.2f || device.LeftStickX > 0.4f || device.RightStickX > 0.4f) {
                 activate(2);
            } else if(Input.GetAxis("Vertical") < -0.2f || device.LeftStickY < -0.4f || device.RightStickY < -0.4f) {
                 activate(3);
            } else if(Input.GetAxis("Vertical") > 0.2f || device.LeftStickY > 0.4f || device.RightStickY > 0.4f) {
                 activate(4);
            }else{
                // Each idle Tic frame starts a separate delayed check, so a direction pushed
                // within 0.3 s is shown instead of resetting to entry 0.
                StartCoroutine("returnStart");
            }
        }
    }

    IEnumerator returnStart(){
        yield return new WaitForSeconds(.3f);

        if(Input.GetAxis("Horizontal") < -0.2f || device.LeftStickX < -0.4f || device.RightStickX < -0.4f) {
                 activate(1);
            } else if(Input.GetAxis("Horizontal") > 0.2f || device.LeftStickX > 0.4f || device.RightStickX > 0.4f) {
                 activate(2);
            } else if(Input.GetAxis("Vertical") < -0.2f || device.LeftStickY < -0.4f || device.RightStickY < -0.4f) {
                 activate(3);
            } else if(Input.GetAxis("Vertical") > 0.2f || device.LeftStickY > 0.4f || device.RightStickY > 0.4f) {
                 activate(4);
            }else{
                activate(0);
            }
    }

    /// <summary>
    /// Compares by reference, so every slot holding the same object as selections[i] is enabled; an
    /// index past the array end throws.
    /// </summary>
    void activate(int i){
        foreach(GameObject stick in selections){
            if(selections[i] == stick){
                stick.SetActive(true);
            }else{
                stick.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns 0 both when slot 0 is active and when no slot is.
    /// </summary>
    public int GetActiveTile(){
        for(int i=0; i<selections.Length; i++){
            if(selections[i].activeInHierarchy) return i;
        }
        return 0;
    }

}
