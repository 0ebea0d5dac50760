using UnityEngine;

public class CupcakesSounds : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

        // Any exception from the sound manager is swallowed silently here.
        try
        {
            R.get._soundManager.GotCupcakeSound();
        }
        catch { }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
