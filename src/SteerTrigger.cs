/*
 * An empty MonoBehaviour: it holds no fields and handles no engine messages.
 */
using UnityEngine;

public class SteerTrigger : MonoBehaviour
{
}
