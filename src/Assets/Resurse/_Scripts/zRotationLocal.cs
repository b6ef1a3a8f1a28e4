/*
 * Spins this object about its own axes at rotatiile times speed times 100 degrees per second.
 */
using UnityEngine;

public class zRotationLocal : MonoBehaviour {
    public float speed;
    public Vector3 rotatiile;
    void Start() {
    }
    private void FixedUpdate() {
        transform.Rotate(rotatiile * speed * 100 * Time.deltaTime, Space.Self);
    }
}
