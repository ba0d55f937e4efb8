/*
 * Shows a rate-us prompt with fixed text, keeping the key that the dialog context supplies. Submit
 * sets the stored flag under that key to false, closes the dialog, opens the store page and tracks
 * the choice. Close only closes and reports the dismissal. Initialize must run before either
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsSubmitDialog : DialogBase<RateUsDialogContext> {
    [SerializeField] private Text descriptionText;

    private string key;

    public override DialogType DialogType {
        get { return DialogType.RateUsSubmitDialog; }
    }

    public override void Initialize(DialogContext context) {
        base.Initialize(context);

        key = dialogContext.Key;
        descriptionText.text = "Rate 5 Stars in Google Play?";
    }

    public void OnSubmitButtonClicked() {
        SoundHelper.Button();
        RecordKey();

        Close();

        Application.OpenURL(
            "https://play.google.com/store/apps/details?id=YOUR_APP_PACKAGE_NAME");
        UserBehaviorUtil.TrackUserBehavior("rate_dialog", "submit", true);
    }

    public void OnCloseClicked() {
        SoundHelper.Button();
        Close();

        Reg.PlatformAPI.ReportEvent("rateussubmit", "0", string.Empty);
        UserBehaviorUtil.TrackUserBehavior("rate_dialog", "close", true);
    }

    private void RecordKey() {
        // A null or empty key writes nothing, so no stored flag changes.
        if (!string.IsNullOrEmpty(key)) {
            CPlayerPrefs.SetBool(key, false);
        }
    }
}
