// Stand-in for NGUI's UIScrollView and UIDragScrollView: a drag area knows the scroll view it moves (no dragging here).
using UnityEngine;

public class UIScrollView : MonoBehaviour { }

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
