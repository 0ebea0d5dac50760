/*
 * Menu button handlers: one loads the level-selection scene, one hides the ad panel by setting its
 * alpha to zero, and one opens a store page and then hides that same panel.
 */
using UnityEngine;



public class MenusFunction : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    public void GoToLevelSelection()
    {
        Application.LoadLevel("LevelSelection");
    }
    public void CloseAdOFC()
    {
        GameObject panelOFC = GameObject.Find("UI Root/OFCAD");
        // Only the alpha changes, so the panel object stays active.
        panelOFC.GetComponent<UIPanel>().alpha = 0f;
    }
    public void DownloadAdOFC()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.telvonia.oscarflyingchicken");
        CloseAdOFC();
    }









}
