using UnityEngine;

/// <summary>
/// A state of the game; it registers itself with GameRoot when it starts, if a GameRoot exists.
/// </summary>
public class StateBase : MonoBehaviour
{
	protected virtual void Start()
	{
		if (GameRoot.instance != null)
		{
			GameRoot.SetState(this);
		}
	}

	public virtual void EnterState()
	{
	}

	public virtual void LeaveState()
	{
	}
}
