using UnityEngine;

public class InfiniteRotation : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Adds 80 degrees per second around local Y, independent of frame rate.
        transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y + (Time.deltaTime * 80), this.transform.localEulerAngles.z);
    }
}
