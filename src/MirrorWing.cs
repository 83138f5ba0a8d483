/*
 * Empty component, added through the component menu, that also runs in edit mode.
 */
using UnityEngine;

[AddComponentMenu("UnityFS/Helpers/Mirror Wing")]
[ExecuteInEditMode]
public class MirrorWing : MonoBehaviour {
    
}
