/*
 * Fills a clothing slot when a spawned item with the same object name enters its 2D trigger. The
 * slot plays the sparkle sound, shows its own renderer with the item's sprite, destroys the item,
 * and spawns a particle effect that is removed after one second.
 */
using UnityEngine;

public class DressupColliderManager : MonoBehaviour {

    public GameObject particleprefab;

    void OnTriggerEnter2D(Collider2D other)
    { //enter trigger function to replase sprite when it enter;
        if (other.gameObject.name.Equals(gameObject.name))
        {
            GameObject.Find("sparklesound").GetComponent<AudioSource>().Play();
            GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<SpriteRenderer>().sprite = other.GetComponent<SpriteRenderer>().sprite;
            Destroy(other.gameObject);
            Destroy(Instantiate(particleprefab, transform.position, Quaternion.identity), 1.0f);
        }
    }
}
