/*
 * Maps touches to player input. A touch beginning on the left half calls a push on the Player
 * component and hides objectives through the MenuManager on the object named "UI Root". A touch on
 * the right half presses jump when it begins and releases it when it ends. One or two simultaneous
 * touches are each judged by these same rules, and with three or more touches nothing is done.
 */
using UnityEngine;

public class TouchScreenFunctions : MonoBehaviour {

    public GameObject _UI;

    void Start()
    {

        // Looked up once by name; its MenuManager is fetched on each left-half press.
        _UI = GameObject.Find("UI Root");
    }
	
	void Update ()
    {

        Touch[] touches = Input.touches;

        if (touches.Length > 0)
        {
            if (touches.Length == 1)
            {
                // The left half reacts only to Began, so holding a finger there pushes once and
                // sends no release. Integer Screen.width / 2 leaves the exact centre x, where
                // neither branch fires.
                if (touches[0].position.x < (Screen.width / 2))
                {
                    if (touches[0].phase == TouchPhase.Began)
                    {
                        GetComponent<Player>().PushPressDown();
                        _UI.GetComponent<MenuManager>().HideObjectivesOnButtonPress();
                    }
                }
                else if (touches[0].position.x > (Screen.width / 2))
                {
                    if (touches[0].phase == TouchPhase.Began)
                    {
                        GetComponent<Player>().JumpKeyPress();
                    }

                    else if (touches[0].phase == TouchPhase.Ended)
                    {
                        GetComponent<Player>().JumpKeyRel();
                    }
                }
            }
            
            // With two fingers each touch is checked on its own, so one on each half can push and
            // jump in the same frame. Example: both begin together, giving PushPressDown,
            // HideObjectivesOnButtonPress, then JumpKeyPress.
            if (touches.Length == 2)
            {
            //Touche 1
                if (touches[0].position.x < (Screen.width / 2))
                {
                    if (touches[0].phase == TouchPhase.Began)
                    {
                        GetComponent<Player>().PushPressDown();
                        _UI.GetComponent<MenuManager>().HideObjectivesOnButtonPress();
                    }
                }
                else if (touches[0].position.x > (Screen.width / 2))
                {
                    if (touches[0].phase == TouchPhase.Began)
                    {
                        GetComponent<Player>().JumpKeyPress();
                    }

                    else if (touches[0].phase == TouchPhase.Ended)
                    {
                        GetComponent<Player>().JumpKeyRel();
                    }
                }


            // Touche 2

                if (touches[1].position.x < (Screen.width / 2))
                {
                    if (touches[1].phase == TouchPhase.Began)
                    {
                        GetComponent<Player>().PushPressDown();
                        _UI.GetComponent<MenuManager>().HideObjectivesOnButtonPress();
                    }
                }
                else if (touches[1].position.x > (Screen.width / 2))
                {
                    if (touches[1].phase == TouchPhase.Began)
                    {
                        GetComponent<Player>().JumpKeyPress();
                    }

                    else if (touches[1].phase == TouchPhase.Ended)
                    {
                        GetComponent<Player>().JumpKeyRel();
                    }
                }
            }
        }

        
	}
}
