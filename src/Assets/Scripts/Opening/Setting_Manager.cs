/*
 * Sets the screen resolution and sleep timeout at start, then each frame waits until the platform,
 * NTP and option manager singletons exist. Once all three are present, it either loads
 * LoadGameScene directly when opening skip is set, or shows the Loading object and then loads a
 * randomly chosen opening scene.
 */
using UnityEngine;

public class Setting_Manager : MonoBehaviour {
    /// <summary>
    /// Must hold at least one name, since an entry is picked from it by random index.
    /// </summary>
    public System.Collections.Generic.List<string> l_OpeningSceneName;
    public ScreenSetting _ScreenSetting = new ScreenSetting();

    /// <summary>
    /// -1 means setup has not run; it is set to 0 before branching, so the scene load or coroutine
    /// starts only once while Update keeps firing.
    /// </summary>
    private int _Sequence = -1;

    // Use this for initialization
    private void Start() {
        //解像度・スリープ設定
        _ScreenSetting.ResolutionSetting(1, false);
        _ScreenSetting.SleepTimeoutSetting(true);
    }

    // Update is called once per frame
    private void Update () {
        //プラットフォームの読み込みが完了したら
        if (Platform_Manager._Platform_Manager == null) {
            return;
        }

        //通信の読み込みが完了したら
        if (NTP_Manager._NTP_Manager == null) {
            return;
        }

        //オプションデータの読み込みが完了したら
        if (Option_Manager._Option_Manager == null) {
            return;
        }

        //初期設定
        if (_Sequence == -1) {
            _Sequence = 0;

            //オープニングスキップ設定の場合
            if (Option_Manager._Option_Manager._Option_Data._IsOpeningSkip) {
                //ゲーム起動シーンに移動
                UnityEngine.SceneManagement.SceneManager.LoadScene("LoadGameScene");
            }
            else {
                StartCoroutine(Setting());
            }
        }
    }

    private System.Collections.IEnumerator Setting() {
        // Real-time waits ignore Time.timeScale, so the two one-second pauses last the same even
        // if the game is paused or slowed.
        yield return new WaitForSecondsRealtime(1.0f);

        //Loadingを表示状態に
        transform.FindChild("LoadFrame").FindChild("Loading").gameObject.SetActive(true);

        // The int overload of Random.Range excludes its maximum, so with 3 names the index is 0, 1
        // or 2.
        yield return new WaitForSecondsRealtime(1.0f);

        //オープニングシーン遷移
        UnityEngine.SceneManagement.SceneManager.LoadScene(l_OpeningSceneName[Random.Range(0, l_OpeningSceneName.Count)]);
    }
}
