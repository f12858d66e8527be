/*
 * Shows and hides the on-screen buttons under "UI Root/Buttons", by name or all at once, and holds
 * a virtual control flag; Awake publishes the instance through Instance.
 */
using UnityEngine;

/// <summary>
/// The on-screen buttons, the children of "UI Root/Buttons", and the virtual control flag.
/// </summary>
public class InputManager : MonoBehaviour {

	public static InputManager Instance { get; private set; }

	bool virtualControl;

	void Awake () {
		Instance = this;
	}

	private Transform GetButtons() {
		// Transform.Find also reaches inactive children, so a button hidden by
		// ToggleAllButtons(false) can still be shown by name.
		return GameObject.Find("UI Root").transform.Find("Buttons");
	}

	public void ShowButton(string buttonName) {
		GetButtons().Find(buttonName).gameObject.SetActive(true);
	}

	public void ToggleAllButtons(bool show) {
		Transform buttons = GetButtons();
		for (int i = 0; i < buttons.childCount; i++) {
			buttons.GetChild(i).gameObject.SetActive(show);
		}
	}

	public void EnableVirtualControl() {
		virtualControl = true;
	}

	public void DisableVirtualControl() {
		virtualControl = false;
	}
}
