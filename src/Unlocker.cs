/*
 * Replaces this object's parent with a new offspring instance. A click creates offspring under
 * this object's grandparent, at its local origin and with the parent's scale. It then copies level
 * and courseDocument from the grandparent's CourseStatusButton into the new LevelLoader. On the
 * next LateUpdate, the new object is reset to the origin, and this object's parent, with this
 * object inside it, is destroyed.
 */
using UnityEngine;

public class Unlocker : MonoBehaviour
{
    public GameObject offspring;

    private GameObject _parent;
    private int _legacyLevel;

	void Start () 
    {
	    
	}
	
	void LateUpdate ()
    {
        if (_parent != null)
	    {
            _parent.transform.localPosition = Vector3.zero;
            if (_parent.transform.localPosition == Vector3.zero)
            {
                Destroy(transform.parent.gameObject);
            }
	    }
	}

    void OnClick ()
    {
        _parent = (GameObject)Instantiate(offspring);
        _parent.transform.parent = transform.parent.parent;
        _parent.transform.localPosition = Vector3.zero;
        _parent.transform.localScale = transform.parent.localScale;
        _parent.transform.rotation = Quaternion.identity;

        Debug.Log("Unlocker > Parent of parent is - " + transform.parent.parent.name);
         
        _parent.GetComponent<LevelLoader>().level = transform.parent.parent.GetComponent<CourseStatusButton>().level;
        Debug.Log("Unlocker > Level of parent is - " + transform.parent.parent.GetComponent<CourseStatusButton>().level);
        _parent.GetComponent<LevelLoader>().courseDocument = transform.parent.parent.GetComponent<CourseStatusButton>().courseDocument;
    }
}
