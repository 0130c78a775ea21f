/*
 * Runs the spa-scene interactions by name: each object with this component reacts to a tool's
 * trigger contact or to a click, according to its own name and the other object's name. Progress
 * is kept in static counters, so every copy adds to one shared tally. When a tally reaches its
 * goal (2 lemonbig spots, 12 pimples, 8 eyebrow hairs), showStartParticle plays the effect and the
 * dragged tool's dragscriptgenaric is asked for the next tool.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SpaScene : MonoBehaviour {

	// attached to cunumber
	public List<GameObject> cucumerberList;
	public GameObject starparticle;

	/// <summary>
	/// Static counts, shared by every spa object; they start again at zero on each level load, and
	/// the pimple and eyebrow counts also reset when their step finishes.
	/// </summary>
	public static int cucumbercount = 0;
	public static int pimplecount;
	public static int eyebroremoved;

	public RuntimeAnimatorController pluckeranimation;
	public GameObject pluckerdrag;

	public GameObject greenbrush;
	public GameObject sponge;

	public GameObject towel;

	public GameObject nextbutton;

	public GameObject handpointer;

	void OnLevelWasLoaded(int level)
	{
		// Statics outlive a scene load, so they are zeroed here; otherwise a replay would start
		// with the last session's counts.
		cucumbercount = pimplecount = eyebroremoved = 0;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name == "lemonsmall" && gameObject.name.Equals("lemonbig"))
		{
			GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
			this.GetComponent<BoxCollider2D>().isTrigger = false;
			this.GetComponent<SpriteRenderer>().enabled = true;
			// Starting from zero scale lets the CCScaleTo below grow the spot to full size over
			// 0.25 seconds.
			transform.localScale = Vector2.zero;
			this.GetComponent<AudioSource>().Play();

			gameObject.AddComponent<CCScaleTo>().create(Vector2.one , 0.25f);

			cucumbercount ++;

			// Two filled spots finish this step. The loop turns every listed spot back into a
			// trigger, so they again get trigger contacts from the next tool.
			if(cucumbercount >=2)
			{
					showStartParticle(Vector2.zero);

					other.GetComponent<dragscriptgenaric>().ShowNextTool();

					foreach(GameObject obj in cucumerberList)
					{
						obj.GetComponent<BoxCollider2D>().isTrigger = true;
					}


			}

			handpointer.SetActive(false);

			Destroy(other.gameObject);
		}

		if(other.gameObject.name == "shower" && gameObject.name.Equals("lemonbig"))
		{
			GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
			// The collider is removed first so the shower can hit this spot only once and the
			// count drops once per spot. The old CCScaleTo is removed before a new one shrinks the
			// spot to zero over one second.
			Destroy(gameObject.GetComponent<BoxCollider2D>());
			Destroy(this.GetComponent<CCScaleTo>());

			gameObject.AddComponent<CCScaleTo>().create(Vector2.zero , 1);
			cucumbercount --;
		}
		//  pimpleremoveredge

		if(other.gameObject.name == "pimpleremoveredge" && this.gameObject.name.Equals("pimple"))
		{
			Destroy(this.gameObject);
			GameObject.Find("ouchsound").GetComponent<AudioSource>().Play();
			pimplecount ++;

			handpointer.SetActive(false);

			if(pimplecount >= 12)
			{
				pimplecount = 0;
				showStartParticle(Vector2.zero);
				// Destroy only takes effect after the frame, so the GetComponent below still finds
				// the script to call ShowNextTool. The tool is grayed and parked at (0, -3.54)
				// with no drag script left.
				Destroy(other.transform.parent.GetComponent<dragscriptgenaric>());
				other.transform.parent.GetComponent<SpriteRenderer>().color = Color.gray;
				other.transform.parent.localPosition = new Vector2(0 , -3.54f);

				other.transform.parent.GetComponent<dragscriptgenaric>().ShowNextTool();
			}
		}

		//  pluckeredge

		if(this.gameObject.name == "eyebrow" && other.gameObject.name.Equals("pluckeredge"))
		{

			GameObject.Find("ouchsound").GetComponent<AudioSource>().Play();

			pluckerdrag.GetComponent<Animator>().enabled = true;

			// The hair is destroyed after one second, the same time CCMoveTo takes to pull it 2
			// units down. Its collider is disabled so the plucker can't count it twice meanwhile.
			Destroy(this.gameObject ,1);

			Vector3 tpos= new Vector3(this.transform.localPosition.x , this.transform.localPosition.y - 2 , 0);

			
			this.gameObject.AddComponent<CCMoveTo>().create(tpos , 1 ,true);

			this.GetComponent<BoxCollider2D>().enabled = false;

			eyebroremoved ++;

			handpointer.SetActive(false);

			if(eyebroremoved >=8)
			{
				eyebroremoved = 0;
				
				Destroy(other.transform.parent.GetComponent<dragscriptgenaric>());
				other.transform.parent.GetComponent<SpriteRenderer>().color = Color.gray;
				other.transform.parent.localPosition = new Vector2(0 , -3.54f);
				
				showStartParticle(Vector2.zero);
				other.transform.parent.GetComponent<dragscriptgenaric>().ShowNextTool();


				

			}
			
			Invoke("StopPluckerAnimatoin" , 0.5f);
			
		}
		
		if(other.gameObject.name == "blackheadremover" && this.gameObject.name.Equals("blackheadremover"))
		{
			GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
			// After the tool is destroyed, this object shows its sprite and becomes a solid
			// collider. OnMouseDown reads that non-trigger state as "tool placed".
			other.GetComponent<dragscriptgenaric>().RotateEyeBrow(0);
			Destroy(other.gameObject);
			this.GetComponent<SpriteRenderer>().enabled = true;
			this.GetComponent<BoxCollider2D>().isTrigger = false;
			this.GetComponent<AudioSource>().Play();
		}
		




	}

	void showStartParticle(Vector2 point)
	{


		eyeBallController.isdragging = false;

		GameObject.Find("sparklesound").GetComponent<AudioSource>().Play();
		Instantiate(starparticle,point ,Quaternion.identity);
		GameObject.Find("randomsound").GetComponent<PlayRandomSound>().RandomSound();
	
	}

	void StopPluckerAnimatoin()
	{
		pluckerdrag.GetComponent<Animator>().enabled = false;
	}
	
	void OnMouseDown()
	{
		GameObject.Find("btnclicksound").GetComponent<AudioSource>().Play();
		this.GetComponent<Animator>().enabled = false;
			this.transform.localScale = new Vector2(1.2f ,1.2f);

		if(this.gameObject.name == "blackheadremover")
		{
	
			// Clicks do nothing until the tool has been dropped here. The collider is then removed
			// so the step can't repeat, and the tool slides 6 units right over one second.
			if(this.GetComponent<BoxCollider2D>().isTrigger == false)
			{
				Destroy(this.gameObject.GetComponent<BoxCollider2D>());

				this.gameObject.AddComponent<CCMoveTo>().create(new Vector3(this.transform.localPosition.x +6 , this.transform.localPosition.y) , 1, true);
				this.transform.parent.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("ouchsound").GetComponent<AudioSource>().Play();

				showStartParticle(this.transform.position);

				nextbutton.SetActive(true);
			
				handpointer.SetActive(false);


			}
		}

		if(this.gameObject.name == "facemaskcream")
		{
			greenbrush.SetActive(true);
		}

		if(this.gameObject.name == "facialfoam")
		{
			sponge.SetActive(true);
		}

		if(this.gameObject.name == "towel_btn")
		{

				towel.transform.position = this.transform.position;

				this.gameObject.SetActive(false);
				towel.SetActive(true);

				this.transform.localScale = new Vector2(2.2f,2.2f);



		}


	}
	
	void OnMouseUp()
	{
		transform.localScale = Vector2.one;

		if(this.gameObject.name == "towel_btn")
		{
			
			

			this.transform.localScale = new Vector2(2,2);
			
			
			
		}
	}
}
