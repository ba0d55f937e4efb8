/*
 * Runs the game without a screen: Start builds the AdManager and GameController objects and starts
 * the game at the "home" tracking point. After that, each console line is one frame. Frame turns
 * the first word into an app event, a key press, a lifecycle message, an ad action or a dialog
 * action. It then sends Update and clears the key, so a press lasts exactly one frame.
 */
using System;
using System.Linq;
using Reg.Protocol;
using UnityEngine;

public static class Player {
    public static AdManager Ads;
    public static GameController Game;

    public static void Main() {
        Start();
        while (Console.ReadLine() is string line) {
            Frame(line);
        }
    }

    public static void Start() {
        Ads = (AdManager)new GameObject("AdManager").AddComponent(typeof(AdManager));
        Game = (GameController)new GameObject("GameController").AddComponent(typeof(GameController));
        Game.Initialize(new SceneContext(new MessageTracking("home", null)));
    }

    public static void Frame(string line) {
        // The padding space means words[1] always exists, so a plain "rate" gives Key "" instead
        // of an index error.
        string[] words = (line + " ").Split(' ');
        // Read before the switch, so "submit" and "close" act only when the topmost open dialog is
        // a RateUsSubmitDialog.
        RateUsSubmitDialog dialog = DialogManager.Dialogs.LastOrDefault() as RateUsSubmitDialog;
        switch (words[0]) {
            case "level": Reg.EventDispatcher.DispatchEvent(AppEventType.EnterLevel, int.Parse(words[1])); break;
            case "win": Reg.EventDispatcher.DispatchEvent(AppEventType.Win, 0); break;
            case "back": Input.PressedKey = KeyCode.Escape; break;
            case "pause":
            case "resume": Send("OnApplicationPause", words[0] == "pause"); break;
            case "quit": Send("OnApplicationQuit"); break;
            case "closead": GoogleMobileAds.Api.InterstitialAd.OnScreen?.Close(); break;
            case "reward": Ads.ShowRewardVideo(); break;
            case "rate": DialogManager.ShowDialog(DialogType.RateUsSubmitDialog, new RateUsDialogContext { Key = words[1] }, DialogShowOption.STACK); break;
            case "submit": dialog?.OnSubmitButtonClicked(); break;
            case "close": dialog?.OnCloseClicked(); break;
        }
        Send("Update");
        Input.PressedKey = default;
    }

    private static void Send(string message, params object[] args) {
        Ads.gameObject.SendMessage(message, args);
        // Ads gets every message. Game gets a message only while its object is still in the scene
        // list, and a scene load empties that list.
        if (GameObject.Scene.Contains(Game.gameObject)) {
            Game.gameObject.SendMessage(message, args);
        }
    }
}
