/*
 * A scene controller keeps its context from Initialize, calls GoBack on the frame Escape is down,
 * and disposes itself when destroyed. The static helpers below load the home scene, store bools as
 * 1/0 ints in PlayerPrefs, save them, and forward tracking to PlatformAPI.
 */
using UnityEngine;

public record SceneContext(MessageTracking MessageTracking);
public record MessageTracking(string Name, MessageTracking Parent);

public abstract class SceneBaseController<T> : MonoBehaviour where T : SceneContext {
    protected T sceneContext;

    public virtual void Initialize(T context) { this.sceneContext = context; }
    public virtual void Dispose() { }
    protected abstract void GoBack();

    /// <summary>
    /// Player sets Escape only for the frame of a "back" line, so one "back" calls GoBack once.
    /// </summary>
    protected void Update() { if (Input.GetKeyDown(KeyCode.Escape)) { GoBack(); } }
    /// <summary>
    /// A scene load destroys the object, which runs Dispose.
    /// </summary>
    protected void OnDestroy() { Dispose(); }
}

public enum TransitionType { None }

public static class SceneNavigator {
    public static void GoHome(bool showLoading, TransitionType transitionType, System.Action onLoaded) {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
        // The callback runs inside this call, right after LoadScene returns.
        onLoaded?.Invoke();
    }
}

public class GameView : MonoBehaviour {
    public void Initialize(bool showLoading, MessageTracking messageTracking) { gameObject.SetActive(true); }
    public void Dispose() { gameObject.SetActive(false); }
}

public static class CPlayerPrefs {
    /// <summary>
    /// A missing key falls back to the default encoded as 1/0. Any stored value other than 1 reads
    /// as false.
    /// </summary>
    public static bool GetBool(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
    public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
}

public class UserBehaviour {
    public static readonly UserBehaviour Instance = new();
    public void RecordCurrentStatus() { PlayerPrefs.Save(); }
}

public static class UserBehaviorUtil {
    /// <summary>
    /// For example ("rate_dialog", "close") logs "event rate_dialog close " with a trailing space
    /// for the empty extra.
    /// </summary>
    public static void TrackUserBehavior(string category, string action, bool immediately) { Reg.PlatformAPI.ReportEvent(category, action, string.Empty); }
}

public static class SoundHelper { public static void Button() { Debug.Log("click"); } }
