using UnityEngine;

/// <summary>
/// Moves the object in a straight line from where it stands at create to the target over the
/// duration, lands exactly on it, then removes itself. CCScaleTo does the same for the scale.
/// </summary>
public class CCMoveTo : MonoBehaviour {
    private Vector3 from;
    private Vector3 to;
    private float duration;
    private float elapsed;
    private bool local;

    public void create(Vector3 target, float duration, bool local = false) {
        this.local = local;
        from = value;
        to = target;
        this.duration = duration;
    }

    protected virtual Vector3 value {
        get { return local ? transform.localPosition : transform.position; }
        set {
            if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update() {
        elapsed += Time.deltaTime;
        if (elapsed < duration) {
            value = from + (to - from) * (elapsed / duration);
        }
        else {
            value = to;
            Destroy(this);
        }
    }
}
