// Stand-in for NGUI's UIEventTrigger and UIDragScrollView (not NGUI itself): markers that src requires or looks up; no touch input here.
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
}

public class UIDragScrollView : MonoBehaviour
{
}
