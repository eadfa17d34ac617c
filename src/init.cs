/*
 * Sets up HOTween in Awake, which runs before any Start in the scene creates tweens.
 */
using UnityEngine;

public class init : MonoBehaviour
{
    void Awake()
    {
        Holoville.HOTween.HOTween.Init(true, true, true);
    }
}
