/*
 * On the first collision with an object whose layer matches one of the configured masks, flags
 * itself as damaged and destroys its game object two seconds later.
 */
using UnityEngine;
using System.Collections;

public class ObstacleBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public LayerMask[] layers;
    private bool _damaged;

    void Update () {
	    
	}

    void OnCollisionEnter(Collision collision) {
        if (_damaged) {
            return;
        }

        foreach (LayerMask layer in layers) {
            int layerBit = 1 << collision.gameObject.layer;
            // This is an equality test, so a mask matches only if it holds exactly that one layer.
            if (layerBit == layer.value) {
                _damaged = true;
                StartCoroutine(Dispose());
            }
        }
    }
	
    private IEnumerator Dispose(){
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
