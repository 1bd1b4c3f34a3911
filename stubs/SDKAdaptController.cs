// Plain stand-in for the ad SDK adapter: no ads are shown; a reward video counts as watched at once
// and its reward is handed on.
public class SDKAdaptController
{
    public static SDKAdaptController instance = new SDKAdaptController();

    public void HideInterstitial(string isShow)
    {
    }

    public void LoadRewardVideo(string reward)
    {
        if (reward == "HIDE")
        {
            MainController.MainInstance.GameHintShow();
        }
    }
}
