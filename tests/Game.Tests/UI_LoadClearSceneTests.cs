/*
 * Checks that UI_LoadClearScene.LoadClearScene defers the switch to LoadGameScene. Right after the
 * call, neither the scene's Load_Manager object nor the new active scene exists. One
 * EngineHost.Step later both do, the loader is destroyed along with its old scene, and nothing has
 * been logged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class UI_LoadClearSceneTests
{
    [Fact]
    public void LoadGameSceneLoadsInALaterFrameAndBuildsItsObjects()
    {
        EngineHost.Reset();
        EngineHost.RegisterScene("LoadGameScene", () => new GameObject("Load_Manager"));
        UI_LoadClearScene loader = new GameObject("UI_LoadClearScene").AddComponent<UI_LoadClearScene>();

        loader.LoadClearScene();
        Assert.Null(GameObject.Find("Load_Manager"));
        Assert.NotEqual("LoadGameScene", SceneManager.GetActiveScene().name);

        EngineHost.Step();
        Assert.NotNull(GameObject.Find("Load_Manager"));
        Assert.Equal("LoadGameScene", SceneManager.GetActiveScene().name);
        Assert.True(loader == null);   // the scene it was in is gone
        Assert.Empty(EngineHost.Log);
    }
}
