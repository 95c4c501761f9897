/*
 * Loads the scene at the given build-settings index, replacing the scenes currently loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadSceneOnClick : MonoBehaviour {
	public void LoadByIndex(int sceneIndex)
 	{
	     SceneManager.LoadScene (sceneIndex);
	}
}
