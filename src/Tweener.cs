/*
 * Slides its object horizontally by move with HOTween in response to named messages. Each handler
 * looks up its own name in hideOn, then in showOn, so a name on both lists hides. The shown flag
 * records the current state and stops a slide from repeating. When a slide ends, HOTween calls
 * OnHideComplete or OnShowComplete here; these broadcast OnHideTweenComplete or
 * OnShowTweenComplete to msgTarget, and StartScreen answers the former by loading a scene.
 */
using UnityEngine;

using Holoville.HOTween;

public class Tweener : MonoBehaviour
{

    public string[] showOn;
    /// <summary>
    /// By default the object hides on OnLoading and OnBack.
    /// </summary>
    public string[] hideOn = { "OnLoading", "OnBack" };
    public bool shown;
    public GameObject msgTarget;

    public float delay = 0.1f;
    public float move = 10.0f;
    public string axis = "x";

    // Use this for initialization
    void Start()
    {
        // The object starts offset to the left by move. If shown, it slides back to its scene
        // position; otherwise it waits at the offset until Show. For example, placed at x=5 with
        // move 10, it starts at -5, and a shown object tweens to 5.
        transform.position -= new Vector3(move, 0, 0);

        // zacninam tweenovat pohyb dopredu
        if (shown)
            HOTween.To(transform, 1.0f,
            new TweenParms().Prop("position", new Vector3(transform.position.x + move, transform.position.y, transform.position.z))
            .Ease(EaseType.EaseOutQuad));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Hide()
    {
        if (shown)
        {
            HOTween.To(transform, 1.0f,
            new TweenParms().Prop("position", new Vector3(transform.position.x - move, transform.position.y, transform.position.z))
            .Ease(EaseType.EaseInQuad).OnComplete(gameObject, "OnHideComplete", null, SendMessageOptions.RequireReceiver));
            // The shown flag flips as soon as the tween starts rather than when it ends, so a
            // second Hide during the slide is ignored.
            shown = false;
        }
    }

    void Show()
    {
        if (!shown)
        {
            HOTween.To(transform, 1.0f,
            new TweenParms().Prop("position", new Vector3(transform.position.x + move, transform.position.y, transform.position.z))
            .Ease(EaseType.EaseOutQuad).OnComplete(gameObject, "OnShowComplete", null, SendMessageOptions.RequireReceiver));
            shown = true;
        }
    }

    private bool IsOnList(string str, string[] list)
    {
        // Returns true on an exact, case-sensitive match against any entry.
        bool t = false;
        foreach (string s in list)
        {
            if (s.Equals(str)) t = true;
        }
        return t;
    }

    void OnHideComplete()
    {
        if (msgTarget != null)
        {
            msgTarget.BroadcastMessage("OnHideTweenComplete", SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnShowComplete()
    {
        if (msgTarget != null)
        {
            msgTarget.BroadcastMessage("OnShowTweenComplete", SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnGUIStart()
    {
        if (IsOnList("OnGUIStart", hideOn)) Hide();
        else if (IsOnList("OnGUIStart", showOn)) Show();
    }

    void OnGameWon()
    {
        if (IsOnList("OnGameWon", hideOn)) Hide();
        else if (IsOnList("OnGameWon", showOn)) Show();
    }

    void OnGameFailed()
    {
        if (IsOnList("OnGameFailed", hideOn)) Hide();
        else if (IsOnList("OnGameFailed", showOn)) Show();
    }

    void OnLoading()
    {
        if (IsOnList("OnLoading", hideOn)) Hide();
        else if (IsOnList("OnLoading", showOn)) Show();
    }

    void OnBack()
    {
        if (IsOnList("OnBack", hideOn)) Hide();
        else if (IsOnList("OnBack", showOn)) Show();
    }

    void OnNewWord()
    {
        if (IsOnList("OnNewWord", hideOn)) Hide();
        else if (IsOnList("OnNewWord", showOn)) Show();
    }

    void OnLoadLevels()
    {
        if (IsOnList("OnLoadLevels", hideOn)) Hide();
        else if (IsOnList("OnLoadLevels", showOn)) Show();
    }

    void OnLoadGame()
    {
        if (IsOnList("OnLoadGame", hideOn)) Hide();
        else if (IsOnList("OnLoadGame", showOn)) Show();
    }
}
