using UnityEngine;

/// <summary>
/// A menu button that stores its category and scene to go to, then broadcasts its message to the target.
/// </summary>
public class ButtonClick : MonoBehaviour
{
    public GameObject target;
    public string message;
    public string category;
    public string scene_to_go;

    void OnMouseUp()
    {
        // Only the values that are set are stored, so a button without one keeps the stored value.
        if (!string.IsNullOrEmpty(category)) PlayerPrefs.SetString("category", category);
        if (!string.IsNullOrEmpty(scene_to_go)) PlayerPrefs.SetString("scene_to_go", scene_to_go);
        target.BroadcastMessage(message, SendMessageOptions.DontRequireReceiver);
    }
}
