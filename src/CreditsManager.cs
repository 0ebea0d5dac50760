/*
 * Runs the credits screen: Awake finds the loading overlay by name, hides it and scales it up on
 * narrow displays, and the button handlers either show it before loading level selection or open
 * an external store page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsManager : MonoBehaviour
{
    [Header("LoadingScreen settings ---------------")]
    public GameObject _LoadingScreen;



    // Use this for initialization
    void Awake()
    {
        _LoadingScreen = GameObject.Find("LoadingScreen");
        _LoadingScreen.SetActive(false);
        // A 4:3 screen (1.33) gets the 1.3 scale, while 16:9 (1.78) keeps the overlay's own scale.
        if (Camera.main.aspect <= 1.55f)
        {
            _LoadingScreen.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GoToMenuLevels()
    {
        _LoadingScreen.SetActive(true);
        Application.LoadLevel("LevelSelection");
    }

    public void GoToPlayStoreForHarePort()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.telvonia.hareport.crazyflight&hl=fr");
    }
}
