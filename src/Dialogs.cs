/*
 * Dialogs are opened by enum value. DialogManager finds the component class whose name matches the
 * enum member, adds it to a new GameObject, hands it its context and records it in Dialogs.
 * Destroying a dialog's object takes it back out of that list, so Dialogs always lists the open
 * dialogs in the order they opened. The static tables below map level order to goal tool and drama
 * tag, tool ids to tools, and tags to dramas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum DialogType { LevelClearDialog, RateUsSubmitDialog, DramaAnimDialog }
public enum DialogShowOption { STACK }
public record DialogContext;
public record RateUsDialogContext : DialogContext { public string Key; }
public record LevelClearDialogContext(int LevelOrder, bool IsLastLevel, MessageTracking MessageTracking) : DialogContext;
public record DramaContext(int LevelOrder, DramaVO DramaVo, bool IsReplay, MessageTracking MessageTracking) : DialogContext;

public abstract class DialogBase : MonoBehaviour {
    /// <summary>
    /// Uses the class name, so LevelClearDialog gives DialogType.LevelClearDialog. A subclass whose
    /// name is not an enum member throws.
    /// </summary>
    public virtual DialogType DialogType { get { return Enum.Parse<DialogType>(GetType().Name); } }
    public abstract void Initialize(DialogContext context);
    public void Close() { Destroy(gameObject); }
    protected void OnDestroy() { DialogManager.Dialogs.Remove(this); }
}

public abstract class DialogBase<T> : DialogBase where T : DialogContext {
    protected T dialogContext;
    /// <summary>
    /// A context of another record type throws InvalidCastException here.
    /// </summary>
    public override void Initialize(DialogContext context) { this.dialogContext = (T)context; }
}

public class LevelClearDialog : DialogBase<LevelClearDialogContext> { }
public class DramaAnimDialog : DialogBase<DramaContext> { }

public static class DialogManager {
    public static readonly List<DialogBase> Dialogs = new();

    public static void ShowDialog(DialogType type, DialogContext context, DialogShowOption option) {
        // The name has no namespace or assembly, so Type.GetType only finds a same-named class in
        // the calling assembly's global namespace.
        DialogBase dialog = (DialogBase)new GameObject(type.ToString()).AddComponent(Type.GetType(type.ToString()));
        dialog.Initialize(context);
        Dialogs.Add(dialog);
        // Prints the record's generated ToString, for example "RateUsDialogContext { Key = later }
        // shown, 2 open".
        Debug.Log($"{context} shown, {Dialogs.Count} open");
    }
}

public record LevelVO(int GoalToolId, string DramaTag);
public record ToolVO(int Id);
public record DramaVO(string Tag);

public static class GameData {
    private static readonly LevelVO[] levels = { new(0, "escape"), new(1, "escape"), new(2, "door") };
    /// <summary>
    /// order is a 0-based index into levels, so only 0 to 2 are valid. Anything else throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static LevelVO GetLevelInfoById(int order) { return levels[order]; }
    /// <summary>
    /// With three levels, only order 2 is the last.
    /// </summary>
    public static bool IsLastLevel(int order) { return order == levels.Length - 1; }
}

public static class ObjectManager {
    private static readonly ToolVO[] tools = { new(1), new(2) };
    /// <summary>
    /// Level 0 has GoalToolId 0, which matches no ToolVO, so GetToolVoById gives null for it.
    /// </summary>
    public static int GetToolId(int levelOrder) { return GameData.GetLevelInfoById(levelOrder).GoalToolId; }
    public static ToolVO GetToolVoById(int id) { return Array.Find(tools, tool => tool.Id == id); }
}

public static class DramaManager {
    private static readonly DramaVO[] dramas = { new("escape") };
    /// <summary>
    /// Array.Find gives null for any tag other than "escape", including "door".
    /// </summary>
    public static DramaVO GetDramaVoByTag(string tag) { return Array.Find(dramas, drama => drama.Tag == tag); }

    public static void ShowDramaAnimDialog(DramaContext context, Action onFinished) { DialogManager.ShowDialog(DialogType.DramaAnimDialog, context, DialogShowOption.STACK); }
}
