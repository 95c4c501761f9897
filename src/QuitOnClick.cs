using UnityEditor;
using UnityEngine;
using UnityEngine.UI;

public class QuitOnClick : MonoBehaviour
{
 public void Quit()
 {
	 UnityEditor.EditorApplication.isPlaying = false;
 }
}
