/*
 * Runs an inventory screen with four tab panels. Awake initializes Lang, finds the panels and
 * buttons by name, moves the button row and Home button on narrower screens, and shows the cupcake
 * total from SaveManager. Each Choose method stores its tab name in AnalyticsData, calls
 * EcranDeSelection on a CustomTracking component on the same object, and then activates its own
 * panel while deactivating the other three.
 */
using UnityEngine;

public class UIChangeMenu : MonoBehaviour
{

    public GameObject _panelChars;
    public GameObject _panelHats;
    public GameObject _panelSkates;
    public GameObject _panelTricks;
    public GameObject _panelButtonsGB;
    public GameObject _buttonHomeGB;
    public UILabel _labelCupcakes;

    // Use this for initialization
    void Awake()
    {
        Lang.Init();

        // Find only returns active objects, so these four panels must be active when Awake runs,
        // even though the Choose methods later switch three of them off.
        _panelChars = GameObject.Find("PanelChars");
        _panelHats = GameObject.Find("PanelHats");
        _panelSkates = GameObject.Find("PanelSkates");
        _panelTricks = GameObject.Find("PanelTricks");
        _panelButtonsGB = GameObject.Find("PannelButtons");
        _buttonHomeGB = GameObject.Find("Home");
       
        Debug.Log(Camera.main.aspect);
        // 4:3 (1.33) and 3:2 (1.5) screens take the new positions, while 16:10 (1.6) and 16:9
        // (1.78) keep the scene layout.
        if (Camera.main.aspect <= 1.55f)
        {
            _panelButtonsGB.transform.localPosition = new Vector3(-310,-270,0);
            _buttonHomeGB.transform.localPosition = new Vector3(405,-270,0);
             
        }
        SaveManager save = SaveManager.singleton;

        // _labelCupcakes is not found by name here, so it must be assigned in the Inspector.
        // Concatenating with string.Empty turns the total into text, so 42 becomes "42".
        _labelCupcakes.text = string.Empty + save._totalCupcakes;
    }

    // Update is called once per frame
    void Update()
    {

    }




    public void ChooseChars()
    {

        // The category is stored in AnalyticsData before EcranDeSelection is called.
        AnalyticsData._typeOfInventory = "Characters";
        GetComponent<CustomTracking>().EcranDeSelection();
        _panelChars.SetActive(true);
        _panelHats.SetActive(false);
        _panelSkates.SetActive(false);
        _panelTricks.SetActive(false);
    }
    public void ChooseHats()
    {
        AnalyticsData._typeOfInventory = "Hats";
        GetComponent<CustomTracking>().EcranDeSelection();
        _panelChars.SetActive(false);
        _panelHats.SetActive(true);
        _panelSkates.SetActive(false);
        _panelTricks.SetActive(false);
    }
    public void ChooseSkates()
    {
        AnalyticsData._typeOfInventory = "Skates";
        GetComponent<CustomTracking>().EcranDeSelection();
        _panelChars.SetActive(false);
        _panelHats.SetActive(false);
        _panelSkates.SetActive(true);
        _panelTricks.SetActive(false);
    }
    public void ChooseTricks()
    {
        AnalyticsData._typeOfInventory = "Tricks";
        GetComponent<CustomTracking>().EcranDeSelection();
        _panelChars.SetActive(false);
        _panelHats.SetActive(false);
        _panelSkates.SetActive(false);
        _panelTricks.SetActive(true);
    }


}
