using UnityEngine;

public class InstantiateAnim : MonoBehaviour
{

    public Transform _angelo;
    public GameObject _target;

    // Use this for initialization
    void Start()
    {
        // Spawns a copy of _angelo at this object's position with no rotation and keeps it in
        // _target.
        _target = Instantiate(_angelo.gameObject, transform.position, Quaternion.identity) as GameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
