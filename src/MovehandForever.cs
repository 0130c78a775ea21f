/*
 * Loops the hand pointer's motion. Each cycle removes the old mover, resets to startpoint, moves
 * to movepoint over one second, and reschedules itself after 1.1 seconds.
 */
using UnityEngine;

public class MovehandForever : MonoBehaviour {
    public Vector3 movepoint;
    public Vector3 startpoint;
    void Start() {
        movehand();
    }

    void movehand() {
        Destroy(GetComponent<CCMoveTo>());
        GetComponent<Transform>().localPosition = startpoint;
        gameObject.AddComponent<CCMoveTo>().create(movepoint, 1.0f, true);
        Invoke("movehand", 1.1f);
    }
}
