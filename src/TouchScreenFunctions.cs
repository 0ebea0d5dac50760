/*
 * Turns touches into input for the Player on the same object. A touch beginning on the left half
 * calls PushPressDown and tells the UI root's MenuManager to hide objectives. On the right half, a
 * touch that begins calls JumpKeyPress and one that ends calls JumpKeyRel. Start must run first so
 * that _UI holds the UI root. Only one or two touches are read, each judged on its own, and three
 * or more touches are ignored.
 */
using UnityEngine;

public class TouchScreenFunctions : MonoBehaviour
{
    public GameObject _UI;



    // Use this for initialization
    void Start()
    {
        // A scene object named UI Root must exist before any left-side press reaches its
        // MenuManager.
        _UI = GameObject.Find("UI Root");
    }

    // Update is called once per frame
    void Update()
    {
        Touch[] myTouches = Input.touches;
        if (myTouches.Length>0) //Au moins un doigt sur l'écran.
        {
            // --------------------------------------------------------------------------------------------------------------------
            if (myTouches.Length == 1)
            {
                // The midpoint is computed with integer division: on a 1080-wide screen, x below
                // 540 is left, x above 540 is right, and exactly 540 does nothing.
                if (myTouches[0].position.x < Screen.width / 2)
                {
                    if (myTouches[0].phase == TouchPhase.Began)
                    {
                        //SI le doigt  touche l'écran
                        GetComponent<Player>().PushPressDown();
                        _UI.GetComponent<MenuManager>().HideObjectivesOnButtonPress();
                    }

                }

                else if (myTouches[0].position.x > Screen.width / 2)
                {
                    if (myTouches[0].phase == TouchPhase.Began)
                    {
                        GetComponent<Player>().JumpKeyPress();
                    }

                    else if (myTouches[0].phase == TouchPhase.Ended)
                    {
                        // Only Began and Ended are handled, and a touch that ends on the left half
                        // never calls a release.
                        GetComponent<Player>().JumpKeyRel();

                    }

                }

            }
            // --------------------------------------------------------------------------------------------------------------------


            if (myTouches.Length == 2)
            {
                // Each of the two fingers is checked independently, so two touches beginning
                // together on the right call JumpKeyPress twice in one frame.
                if (myTouches[0].position.x < Screen.width / 2)
                {
                    if (myTouches[0].phase == TouchPhase.Began)
                    {
                        //SI le doigt  touche l'écran
                        GetComponent<Player>().PushPressDown();
                        _UI.GetComponent<MenuManager>().HideObjectivesOnButtonPress();
                    }

                }

                else if (myTouches[0].position.x > Screen.width / 2)
                {
                    if (myTouches[0].phase == TouchPhase.Began)
                    {
                        GetComponent<Player>().JumpKeyPress();
                    }

                    else if (myTouches[0].phase == TouchPhase.Ended)
                    {
                        GetComponent<Player>().JumpKeyRel();

                    }

                }


                if (myTouches[1].position.x < Screen.width / 2)
                {
                    if (myTouches[1].phase == TouchPhase.Began)
                    {
                        //SI le doigt  touche l'écran
                        GetComponent<Player>().PushPressDown();
                        _UI.GetComponent<MenuManager>().HideObjectivesOnButtonPress();
                    }

                }

                else if (myTouches[1].position.x > Screen.width / 2)
                {
                    if (myTouches[1].phase == TouchPhase.Began)
                    {
                        GetComponent<Player>().JumpKeyPress();
                    }

                    else if (myTouches[1].phase == TouchPhase.Ended)
                    {
                        // The side is taken from the position when the finger lifts, so a finger
                        // pressed on the left that ends on the right still calls JumpKeyRel.
                        GetComponent<Player>().JumpKeyRel();

                    }

                }
            }

        }// fin si au moins un doigt sur l'écran


    }

}
