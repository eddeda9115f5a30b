// Small working replacement for Invector's AI motor (Invector.v_AIMotor): only the sight check that
// EnemyDetectPlayer polls, worked out from the two positions on each call.
using UnityEngine;

namespace Invector
{
    public class v_AIMotor : MonoBehaviour
    {
        public Transform target;
        public float sightDistance = 10;

        public bool canSeeTarget() => target != null && Vector3.Distance(transform.position, target.position) <= sightDistance;
    }
}
