/*
 * Snaps this object to Target's position every LateUpdate, after all Updates; idle while Target is
 * null.
 */
using UnityEngine;
public class CameraFollow : MonoBehaviour {
    public Transform Target;
    void SetTarget(Transform target) {
        Target = target;
    }
    void LateUpdate() {
        if (Target != null) transform.position = Target.position;
    }
}
