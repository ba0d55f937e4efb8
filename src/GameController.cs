/*
 * Runs the game scene. Initialize subscribes to level-entry and win events, sets up the game view,
 * and shows the escape-success background when a stored flag is set. The level saved on entry
 * decides what a win shows: a drama animation when the level's tool and drama both resolve,
 * otherwise the level-clear dialog. Dispose removes the listeners Initialize added.
 */
using DG.Tweening;
using Reg.Protocol;
using UnityEngine;
using UnityEngine.UI;

public class GameController : SceneBaseController<SceneContext> {
    [SerializeField]
    protected GameView gameView;
    [SerializeField]
    protected Image successEscapeBg;
    private int currentLevelOrder = 0; // 當前關卡
    private Sequence moveUpTweener = null;
    private bool isEscapeFinish = false;

    public override void Initialize(SceneContext context) {
        base.Initialize(context);
        // Listeners are registered by method name, so Dispose must remove them with the same event
        // type, name and arguments.
        Reg.EventDispatcher.AddEventListener(AppEventType.EnterLevel, nameof(OnEnterLevel), this, false);
        Reg.EventDispatcher.AddEventListener(AppEventType.Win, nameof(OnWin), this, false);
        gameView.Initialize(false, sceneContext.MessageTracking);
        // The flag defaults to false when the key is absent, so the background stays hidden until
        // it has been saved as true.
        this.isEscapeFinish = CPlayerPrefs.GetBool("pref_key_escaped", false);
        this.successEscapeBg.gameObject.SetActive(this.isEscapeFinish);       
    }

    public override void Dispose() {
        this.gameView.Dispose();
        Reg.EventDispatcher.RemoveEventListener(AppEventType.EnterLevel, nameof(OnEnterLevel), this, false);
        Reg.EventDispatcher.RemoveEventListener(AppEventType.Win, nameof(OnWin), this, false);
        base.Dispose();
    }
    
    private void OnEnterLevel(AppEvent<int> evt) {
        // OnWin reads this stored value rather than its own event data.
        this.currentLevelOrder = evt.Data;
    }

    private void OnWin(AppEvent<int> evt) {
        AdManager.Instance.ShowInterstitial();
        // The new tracking message is parented to the scene's message so whichever view follows is
        // tracked under this scene.
        MessageTracking dramaTrackingMsg = new MessageTracking(null, null) {
            Name = "game" 
            , Parent = this.sceneContext.MessageTracking
        };
        int goalToolId = ObjectManager.GetToolId(this.currentLevelOrder);
        ToolVO goalToolVo = ObjectManager.GetToolVoById(goalToolId);
        if (goalToolVo != null) {
            LevelVO levelInfo = GameData.GetLevelInfoById(this.currentLevelOrder);
            DramaVO dramaVo = DramaManager.GetDramaVoByTag(levelInfo.DramaTag);
            // Both the goal tool and the drama must resolve; the return then skips the level-clear
            // dialog.
            if (dramaVo != null) {
                DramaManager.ShowDramaAnimDialog(new DramaContext(this.currentLevelOrder, dramaVo, false, dramaTrackingMsg)
                    , null);
                return;
            }
        }
        DialogManager.ShowDialog(DialogType.LevelClearDialog, new LevelClearDialogContext(this.currentLevelOrder, GameData.IsLastLevel(currentLevelOrder),dramaTrackingMsg)
                                 , DialogShowOption.STACK);
    }
    
    protected override void GoBack() {
        AdManager.Instance.ShowInterstitial();
        SceneNavigator.GoHome(false, TransitionType.None, null);
        UserBehaviorUtil.TrackUserBehavior("game", "back_key", true);
    }

    private void OnApplicationQuit() {
        UserBehaviour.Instance.RecordCurrentStatus();
    }

    private void OnApplicationPause(bool pause) {
        // Runs only when the app goes to the background, not when it resumes.
        if (pause) {
            AdManager.Instance.ShowInterstitial();
            UserBehaviour.Instance.RecordCurrentStatus();
        }
    }
}
