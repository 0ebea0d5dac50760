using UnityEngine;

public class EndDemo : MonoBehaviour {

    public float _time = 3;
    private float _actualTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // Frame time adds up until it reaches _time seconds (3 by default), then the logo scene
        // loads.
        if (_actualTime < _time)
        {
            _actualTime += Time.deltaTime;
        }

        else
        {
            Application.LoadLevel("LogoOnApplicationStart");
        }

	}
}
