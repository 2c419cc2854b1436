/*
 * Treats this object's children as a looping carousel of showroom cars, showing one at a time.
 * FocusNext steps the index with wrap-around, starts the new car off to one side and keeps the old
 * car as the outgoing one. Each frame, the selected car eases to this object's position while the
 * outgoing car slides away until it stops rendering, and is then hidden.
 */
using UnityEngine;

public class ShowroomSelector : MonoBehaviour { 

    public GameObject playButton;

	public static ShowroomSelector instance;
	
	public float changingSpeed;
	public float offset;

	private Transform[] _collection; //objects

	private int _selectedObjectIndex;
	
	private Transform _previousObject;
	private Transform _selectedObject;
	private bool _direction = false;
	// Use this for initialization
	void Start(){
		Init();
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	public void Init () {
		instance = this;
		// Every child is cached and hidden, and index 0 is then selected, so Init needs at least
		// one child.
		_collection = new Transform[transform.childCount];
		for(int i = 0; i < transform.childCount; i++){
			_collection[i] = transform.GetChild(i);
			_collection[i].gameObject.SetActive(false);
		}
		_selectedObjectIndex = 0;
		_selectedObject = _collection[_selectedObjectIndex];
		_selectedObject.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		UpdateCurrentObjectPoistion();
		UpdateSelectedObjectPoistion();
	}

	/// <summary>
	/// Updates the current object poistion.
	/// </summary>
	private void UpdateCurrentObjectPoistion(){
		if(_previousObject){				
			if(_previousObject.GetComponentInChildren<MeshRenderer>().isVisible){
				// Backward steps send the old car toward +offset and forward steps send it toward
				// -offset, which is opposite to the side the new car enters from.
				if(!_direction){
					_previousObject.position = Vector3.Lerp(_previousObject.
					                   position,new Vector3(offset,_previousObject.
					                    	position.y,_previousObject.position.z),
					                    	Time.deltaTime * changingSpeed);
				}else{
					_previousObject.position = Vector3.Lerp(_previousObject.
					                                        position,new Vector3(-offset,_previousObject.
					                                                             position.y,_previousObject.position.z),
					                                        Time.deltaTime * changingSpeed);
				}
			}else{
				_previousObject.gameObject.SetActive(false);
				_previousObject = null;
			}
		}
	}

	/// <summary>
	/// Updates the selected object poistion.
	/// </summary>
	private void UpdateSelectedObjectPoistion(){
		if(_selectedObject){
			// Lerping by deltaTime times changingSpeed closes a fixed fraction of the remaining
			// gap each frame; for example, a speed of 5 at 60 fps closes about 8% per frame.
			_selectedObject.position = Vector3.Lerp(_selectedObject.
		                     position,transform.position,Time.deltaTime * changingSpeed);
		}
	}

	/// <summary>
	/// Focuses the next.
	/// </summary>
	/// <param name="direction">If set to <c>true</c> direction.</param>
	public void FocusNext(bool direction){
		_direction = direction;
		if(_direction){
			// With 4 cars, index 3 wraps to 0 going forward, and index 0 wraps to 3 going back.
			if(_selectedObjectIndex == _collection.Length - 1){
				_selectedObjectIndex = 0;
			}else{
				_selectedObjectIndex ++;
			}
		}else{
			if(_selectedObjectIndex == 0){
				_selectedObjectIndex = _collection.Length -1;
			}else{
				_selectedObjectIndex --;
			}
		}
		// A car still sliding out from the previous step is hidden at once, so only one car is
		// ever leaving.
		if(_previousObject){
			_previousObject.gameObject.SetActive(false);
			_previousObject = null;
		}
		_previousObject = _selectedObject;
		_selectedObject = _collection[_selectedObjectIndex];
		_selectedObject.gameObject.SetActive(true);

        if(_selectedObject.GetComponent<CarStats>().proOnly){
        }
		
		if(_direction){
            // The new car starts on the offset side with z reset to 0, and then eases to the
            // center in Update.
            _selectedObject.position = new Vector3(0 + offset,_selectedObject.position.y,0);
		}else{
            _selectedObject.position = new Vector3(0 - offset ,_selectedObject.position.y,0); 
		}
	}

	/// <summary>
	/// Gets the selected object.
	/// </summary>
	/// <value>The get selected object.</value>
	public Transform GetSelectedObject {
		get { return _selectedObject; }
	}
}
