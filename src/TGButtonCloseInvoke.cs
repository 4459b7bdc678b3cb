/*
 * Presses this object's Button every frame Escape is held.
 */
using UnityEngine;
using UnityEngine.UI;
public class TGButtonCloseInvoke : MonoBehaviour {
	private void Update () {
		if (Input.GetKey(KeyCode.Escape)) {
			GetComponent<Button>().onClick.Invoke();
		}
	}
}
