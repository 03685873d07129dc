/*
 * Loads "LoadGameScene" asynchronously from a coroutine, yielding each frame until the operation
 * reports done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class UI_LoadClearScene : MonoBehaviour
{
	public void LoadClearScene()
	{
		StartCoroutine(SceneLoad("LoadGameScene"));
	}

	IEnumerator SceneLoad(string SceneName)
	{
		AsyncOperation AO = SceneManager.LoadSceneAsync(SceneName);

		while (!AO.isDone)
		{
			yield return true;
		}

		yield return new WaitForSeconds(0f);
	}
}
