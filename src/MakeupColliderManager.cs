/*
 * Fills a makeup slot when a spawned item with the same object name enters its 2D trigger. The
 * slot plays the sparkle sound and a random clip, shows its renderer with the item's sprite,
 * copies the item's scale for eyebrows, destroys the item, and spawns one-second particle effects.
 */
using UnityEngine;

public class MakeupColliderManager : MonoBehaviour {

    public GameObject particleprefab;

    void OnTriggerEnter2D(Collider2D other)
    { //enter trigger function to replase sprite when it enter;
        if (other.gameObject.name.Equals(gameObject.name))
        {
            GameObject.Find("sparklesound").GetComponent<AudioSource>().Play();
            // This effect, like the one spawned below, lasts one second.
            Destroy(Instantiate(particleprefab, gameObject.transform.position, Quaternion.identity), 1.0f);
            // Looks up the object named "randomsound" and plays a clip through its PlayRandomSound
            // component, which needs at least five clips in its list.
            GameObject.Find("randomsound").GetComponent<PlayRandomSound>().RandomSound();
            GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<SpriteRenderer>().sprite = other.GetComponent<SpriteRenderer>().sprite;
            if (gameObject.name == "eyebrow") {
                // Copying localScale keeps the negative x scale that getEyebrows gives the second
                // eyebrow, so the slot shows it mirrored.
                transform.localScale = other.transform.localScale;
            }
            Destroy(other.gameObject);
            Destroy(Instantiate(particleprefab, transform.position, Quaternion.identity), 1.0f);
        }
    }
}
