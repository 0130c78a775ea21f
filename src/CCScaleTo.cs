using UnityEngine;

/// <summary>
/// Scales the object from its scale at create to the given one over the duration, then removes
/// itself.
/// </summary>
public class CCScaleTo : CCMoveTo {
    protected override Vector3 value {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }
}
