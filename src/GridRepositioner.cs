/*
 * Repositions this object's UIGrid at start and whenever it is re-enabled.
 */
using UnityEngine;

public class GridRepositioner : MonoBehaviour
{
	void Start()
	{
		gameObject.GetComponent<UIGrid>().Reposition();
	}
	
	private void OnEnable()
	{
		gameObject.GetComponent<UIGrid>().Reposition();
	}

	void Update()
	{
	}
}
