/*
 * Shows which half of the screen a lone touch lies in: Update stores Left, Right or Nothing in
 * _partstring, and OnGUI draws it in the top-left corner on every GUI pass.
 */
using UnityEngine;

public class DebugTouchScreen : MonoBehaviour
{
    public string _partstring;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Touch[] myTouches = Input.touches;
        // Only a single touch updates the label, so with no touch or several touches the previous
        // value stays.
        if (myTouches.Length == 1)
        {
            if (myTouches[0].position.x < Screen.width / 2)
            {
                _partstring = "Left";

            }

            else if (myTouches[0].position.x > Screen.width / 2)
            {
                _partstring = "Right";

            }
            else
            {
                // Reached only when x equals the integer midpoint exactly, such as 540 on a 1080-
                // or 1081-wide screen.
                _partstring = "Nothing";
            }
        }
    }



    void OnGUI()
    {
        int width = Screen.width;
        int height = Screen.height;
        GUIStyle style = new GUIStyle();
        Rect rect = new Rect(0f, 0f, width, (height * 2 / 100));
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = height * 2 / 50;
        style.normal.textColor = new Color(0.0F, 0.0F, 0.5F, 1.0f);
        string text = string.Format("Input" + _partstring);
        GUI.Label(rect, text, style);
    }

}
