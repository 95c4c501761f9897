#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.UI;

public class QuitOnClick : MonoBehaviour
{
 public void Quit()
 {
#if UNITY_EDITOR
	 UnityEditor.EditorApplication.isPlaying = false;
#else
	 Application.Quit();
#endif
 }
}
