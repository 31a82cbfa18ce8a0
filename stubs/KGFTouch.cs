// Stand-in for KGFTouch, a third-party touch component: only its `enabled` is used by the scripts.
using UnityEngine;

public class KGFTouch : MonoBehaviour
{
}
