using UnityEngine;
using System;

/// <summary>
/// A button of the menus and dialogs: raises TouchDown_Click_Event when pressed, while it answers.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event Action<GameObject> TouchDown_Click_Event;
	public int Tagging;
	public Sprite normalSprite;
	public Sprite selectedSprite;
	private bool isActive = true;

	// Whether the button answers; it stays shown either way.
	public void SetActive(bool active) {
		isActive = active;
	}

	public void Normal() {
		GetComponent<SpriteRenderer>().sprite = normalSprite;
	}

	public void Selected() {
		GetComponent<SpriteRenderer>().sprite = selectedSprite;
	}

	void OnMouseDown() {
		if (isActive && TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}
}
