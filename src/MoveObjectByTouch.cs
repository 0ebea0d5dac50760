/*
 * Lets a touch drag the object this script sits on along the world x axis, then coasts it and
 * keeps it inside the box collider of the object named "MapBounds". Update handles touches: a
 * begun touch records the offset between the touch point and the object, moves keep that offset,
 * and release starts inertia from the last per-move displacement. LateUpdate runs after this and
 * clamps the object's collider within the bounds collider on x.
 */
using UnityEngine;

public class MoveObjectByTouch : MonoBehaviour
{
    [Header("Level map movement Settings ---------------")]
    public GameObject _MapOfLevels;
    public Vector3 _GOcenter;
    public Vector3 _touchPosition;
    public Vector3 _offset;
    public Vector3 _newGOCenter;
    private RaycastHit _hit;
    public bool _draggingMode;

    [Space(10)]
    [Header("Inertia Settings ---------------")]
    public float _SmoothTime;
    public float _inertiaSpeed;
    private Vector3 _velocity;
    private bool _underInertia;
    private float _time;

    [Space(10)]
    [Header("Bounds of map Settings ---------------")]
    private GameObject _mapBounds;
    private BoxCollider _mapBoundsCollider;
    private BoxCollider _mapCollider;

    void Start()
    {
        // Both this object and "MapBounds" need a BoxCollider, or LateUpdate fails on a null
        // collider.
        _MapOfLevels = gameObject;
        _mapBounds = GameObject.Find("MapBounds");

        _mapCollider = _MapOfLevels.GetComponent<BoxCollider>();
        _mapBoundsCollider = _mapBounds.GetComponent<BoxCollider>();
    }

    void Update()
    {
        // Lerp clamps _time to 0..1, so the velocity shrinks faster as time grows and is zero once
        // _time reaches 1.
        if (_underInertia == true && _time <= _SmoothTime)
        {
            _MapOfLevels.transform.position += new Vector3(_velocity.x, 0, 0) * _inertiaSpeed;
            _velocity = Vector3.Lerp(_velocity, Vector3.zero, _time);
            _time += Time.smoothDeltaTime;
        }
        else
        {
            _underInertia = false;
            _time = 0;
        }


        foreach (Touch touch in Input.touches)
        {
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    _underInertia = false;

                    Ray Touchray = Camera.main.ScreenPointToRay(touch.position);
                    // Dragging starts only when the sphere cast hits some collider.
                    if (Physics.SphereCast(Touchray, 0.3f, out _hit))
                    {
                        _GOcenter = _MapOfLevels.transform.position;
                        _touchPosition = Camera.main.ScreenToWorldPoint(touch.position);
                        _offset = _touchPosition - _GOcenter;
                        _draggingMode = true;
                    }

                    break;


                case TouchPhase.Moved:
                    if (_draggingMode)
                    {

                        // _velocity.x is the displacement since the last move, e.g. 2 to 2.5 gives
                        // 0.5, times _inertiaSpeed per coasting frame.
                        Vector3 lastPos = _newGOCenter;
                        _touchPosition = Camera.main.ScreenToWorldPoint(touch.position);


                        _newGOCenter = _touchPosition - _offset;
                        // Y and z are forced to zero.
                        _MapOfLevels.transform.position = new Vector3(_newGOCenter.x, 0, 0);
                        _velocity = _newGOCenter - lastPos;
                    }

                    break;


                case TouchPhase.Ended:
                    _draggingMode = false;
                    _underInertia = true;

                    break;
            }
        }
    }

    private void LateUpdate()
    {
        // E.g. bound max.x 10, map max.x 12, extents.x 3 moves x to 7, putting the right edge at
        // 10 if the collider is centred on the transform.
        if (_mapBoundsCollider.bounds.max.x < _mapCollider.bounds.max.x) //right border
        {
            _MapOfLevels.transform.position = new Vector3(_mapBoundsCollider.bounds.max.x - _mapCollider.bounds.extents.x, 0);
        }
        // Both checks run, so a map wider than the bounds ends aligned to the left edge.
        if (_mapBoundsCollider.bounds.min.x > _mapCollider.bounds.min.x) //left border
        {
            _MapOfLevels.transform.position = new Vector3(_mapBounds.GetComponent<BoxCollider>().bounds.min.x + _mapCollider.bounds.extents.x, 0);
        }
    }
}
