using UnityEngine;

/// <summary>
/// The in-game "View trigger" button: each click flips ViewSwitcher between cabin and body view.
/// </summary>
public class ViewTrigger : MonoBehaviour
{
	public bool ViewSwitcher;

	void OnClick()
	{
		ViewSwitcher = !ViewSwitcher;
	}
}
