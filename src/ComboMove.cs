/*
 * Moves the object up at 3 units per second along its local axis.
 */
using UnityEngine;

public class ComboMove : MonoBehaviour {
    void FixedUpdate() {
        transform.Translate(Vector3.up * Time.deltaTime * 3f);
    }
}
