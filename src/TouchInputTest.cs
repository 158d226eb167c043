/*
 * Declares an empty component with no fields or Unity callbacks.
 */
using UnityEngine;

public class TouchInputTest : MonoBehaviour {
}
