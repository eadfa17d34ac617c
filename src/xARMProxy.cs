/*
 * An empty component that also runs in the editor, not only in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class xARMProxy : MonoBehaviour {
}
