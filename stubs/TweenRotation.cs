// Small working replacement for the TweenRotation tween: while enabled, it turns its transform's
// eulerAngles from `from` to `to` over `duration` seconds of game time, then stays at `to`.
using System;
using UnityEngine;

public class TweenRotation : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1;
    float elapsed;

    void Update()
    {
        elapsed = Math.Min(elapsed + Time.deltaTime, duration);
        transform.eulerAngles = Vector3.Lerp(from, to, duration > 0 ? elapsed / duration : 1);
    }
}
