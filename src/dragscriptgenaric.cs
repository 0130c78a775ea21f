/*
 * Drives one draggable tool in the spa and makeup scenes, picking its behaviour from the game
 * object's name and the loaded scene name. A press enlarges the tool, tilts the eyebrows and sets
 * the shared eye-follow flag. Each drag frame moves the tool under the pointer and runs the move
 * handlers, and a release reverses this and snaps the tool back. Move handlers fade masks, shades
 * and water drops by 0.005 alpha per frame. When a target is done, the tool removes this
 * component, greys itself and unlocks the next tool.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class dragscriptgenaric : MonoBehaviour {
	public bool isdraggging ;
	private Vector3 startpoint;
	public GameObject particle;
	public GameObject greenmask;
	public GameObject starparticle;
	public GameObject pinkmask;
	/// <summary>
	/// Static, so the sponge's instance and the foam shower's instance share it: set when the pink
	/// mask reaches full alpha, cleared once it is rinsed to zero.
	/// </summary>
	public static bool flagpinkmask;
	/// <summary>
	/// Drop sprites faded in by the shower, foam shower and steamer and faded out by the towel;
	/// their count is the total the towel's cleaned list must reach.
	/// </summary>
	public List<GameObject> waterdrops;
	public GameObject dust;
	public GameObject towelbtn;
	/// <summary>
	/// Drops that reached zero alpha under the towel, each listed once; this list belongs to each
	/// instance, so only the towel's copy fills.
	/// </summary>
	private List<GameObject> waterdropsClanedList;
	/// <summary>
	/// Shared by the brush and shower instances: true after the brush fully applies the green mask,
	/// reset when the shower finishes rinsing it.
	/// </summary>
	public static bool facemaskcreambrush = false;
	public GameObject shower;
	public GameObject NEXTTOOL;
	public GameObject CURENTOOL;
	/// <summary>
	/// Counts opaque drops per ShowwaterDrops call, capped at 12, so one opaque drop over 12 calls
	/// or four over three calls reach it; the steamer finishes on release at 12.
	/// </summary>
	private int dropscount;
	/// <summary>
	/// Set in Awake: found by name in spascene, taken from the makeup fields in the makeup scene.
	/// </summary>
	private GameObject eyebrow1;
	private GameObject eyebrow2;
	public GameObject eyebrow1makeup;
	public GameObject eyebrow2makeup;
	public GameObject eyeshadeobj;
	public GameObject cheekhadeobj;
	public GameObject gridmanager;
    public GameObject handpointer;
    /// <summary>
    /// World position where the hint hand appears for the spa tools.
    /// </summary>
    public Vector3 handpoint;
    
	void Awake()
	{
		// Runs before any Start, so the eyebrows are resolved before the first press; the spa
		// camera is also forced to a 9:16 aspect (0.5625).
		if(Application.loadedLevelName == "spascene")
		{
			Camera.main.aspect = 0.5625f;
			eyebrow1 = GameObject.Find("eyebrow1");
			eyebrow2 = GameObject.Find("eyebrow2");
		}
		else if(Application.loadedLevelName == "makeup")
		{
			eyebrow1 = eyebrow1makeup;
			eyebrow2 = eyebrow2makeup;
		}
	}
	
	void Start () {
		// Rest position in parent space; every release and every finished step sends the tool back
		// here.
		startpoint = transform.localPosition;
		waterdropsClanedList = new List<GameObject> ();
	}
	void OnMouseDown()
	{
		GameObject.Find ("btnclicksound").GetComponent<AudioSource> ().Play ();
		// Tilts the brows 5 degrees in opposite directions while held; OnMouseUp or OnDisable sets
		// them back to 0.
		RotateEyeBrow (5f);
		isdraggging = true;
		// Static flag that makes eyeBallController follow the pointer.
		eyeBallController.isdragging = true;
		transform.localScale = new Vector2(1.2f,1.2f);
		// Both handlers are called; each acts only in its own scene.
		SpaSceneToudBegan ();
		MakeupTouchBegan ();
	}
	void OnMouseDrag()
	{
		if(isdraggging)
		{
			// Puts the tool under the pointer, converted at a depth of 10 units from the camera.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
			SpaSceneToudMove ();
			MakeupTouchMove ();
		}
	}
	void OnMouseUp()
	{
		RotateEyeBrow (0f);
		isdraggging = false;
		eyeBallController.isdragging = false;
		// The ended handler resets localPosition to startpoint before its per-tool cleanup, so a
		// release always snaps back.
		SpaSceneToudEnded ();
		MakeupTouchEnded ();
		transform.localScale = Vector2.one;
	}
	void OnDisable()
	{
		// A step that ends mid-drag removes or hides the tool, so no OnMouseUp follows: put the
		// brows, the drag flag and the spa sorting order back here.
		if(isdraggging)
		{
			RotateEyeBrow (0f);
			isdraggging = false;
			if(Application.loadedLevelName == "spascene")
			{
				// 12 is the resting order that SpaSceneToudEnded also restores; 14 is used while
				// held.
				GetComponent<SpriteRenderer>().sortingOrder = 12;
			}
		}
	}
	void SpaSceneToudBegan()
	{
		if(Application.loadedLevelName == "spascene")
		{
			// Raises the held tool above the resting tools, which sit at 12.
			GetComponent<SpriteRenderer>().sortingOrder = 14;
			if(name == "pimpleremover")
			{
				GetComponent<Animator>().enabled = false;
				transform.FindChild("shadow").GetComponent<SpriteRenderer>().enabled = false;
                // The hint hand shows only while SpaScene.pimplecount is at or below zero.
                if (SpaScene.pimplecount <= 0)
                {
                    showHandAtPoint(handpoint);
                }
            }
			if(name == "plucker")
			{
				transform.FindChild("pluckerdrag").GetComponent<SpriteRenderer>().enabled = true;
                if (SpaScene.eyebroremoved <= 0)
                {
                    showHandAtPoint(handpoint);
                }
            }
			if(name == "shower")
			{
                showHandAtPoint(handpoint);
                GetComponent<Animator>().enabled = false;
				// Emission runs only while held; release switches it off again.
				transform.FindChild("showerparticle").GetComponent<ParticleSystem>().enableEmission = true;
				GetComponent<AudioSource>().volume = 1f;
			}
			if(name == "sponge")
			{
				GetComponent<AudioSource>().Play();
				GetComponent<Animator>().enabled = false;
				// Removing the parent's Animator stops that animation for the rest of the scene,
				// not just for this drag.
				Destroy (transform.parent.gameObject.GetComponent<Animator>());
				transform.FindChild("shadow").GetComponent<SpriteRenderer>().enabled = false;
                showHandAtPoint(handpoint);
            }
			if(name == "facialfoamshower")
			{
				GetComponent<AudioSource>().volume = 1f;
				GetComponent<Animator>().enabled = false;
				transform.FindChild("showerparticle").GetComponent<ParticleSystem>().enableEmission = true;
                showHandAtPoint(handpoint);
            }
			if(name == "lemonsmall")
			{
                if (SpaScene.cucumbercount <= 0)
                {
                    showHandAtPoint(handpoint);
                }
				GetComponent<Animator>().enabled = false;
			}
			if(name == "facemaskcreambrush")
			{
                showHandAtPoint(handpoint);
                GetComponent<AudioSource>().Play();

                GetComponent<Animator>().enabled = false;
			}
			if(name == "steamer")
			{
                showHandAtPoint(handpoint);
                GetComponent<Animator>().enabled = false;
				transform.FindChild("steam").GetComponent<SpriteRenderer>().enabled = true;
				GetComponent<AudioSource>().volume = 1f;
			}
			if(name.Equals("towel"))
			{
                showHandAtPoint(handpoint);
                GetComponent<AudioSource>().Play();
			}
			if(name.Equals("blackheadremover"))
			{
                showHandAtPoint(handpoint);
            }
		}
	}
	void SpaSceneToudMove()
	{
		if(Application.loadedLevelName == "spascene")
		{
			if(name.Equals("facemaskcreambrush")){
				// Only counts while the brush's "collider" child lies inside the green mask's
				// circle bounds; at 0.005 per frame a mask starting at zero needs about 200 frames
				// of rubbing.
				if(greenmask.GetComponent<CircleCollider2D>().bounds.Contains(transform.FindChild("collider").transform.position))
				{
					if(greenmask.GetComponent<SpriteRenderer>().color.a < 1)
					{
						greenmask.GetComponent<SpriteRenderer>().color = new Color(1,1,1,greenmask.GetComponent<SpriteRenderer>().color.a+0.005f);
						if(greenmask.GetComponent<SpriteRenderer>().color.a >= 1)
						{
							GetComponent<AudioSource>().Stop();
							facemaskcreambrush = true;
							showStartParticle(Vector2.zero);
							// Destroy takes effect at the end of the frame, so the lines below
							// still run; destroying the component also calls OnDisable while
							// isdraggging is set, which levels the brows and restores sorting
							// order 12.
							Destroy (gameObject.GetComponent<dragscriptgenaric>());
							transform.localPosition = startpoint;
							GetComponent<SpriteRenderer>().color = Color.gray;
							transform.localScale = Vector2.one;
							// Unlocks the shower as the next step.
							shower.GetComponent<BoxCollider2D>().enabled = true;
							shower.GetComponent<Animator>().enabled = true;
                            handpointer.SetActive(false);
						}
					}
				}
			}
			if(name.Equals("shower")){
				if(greenmask.GetComponent<CircleCollider2D>().bounds.Contains(transform.FindChild("dot").transform.position))
				{
					// The rinse only works once the brush has fully applied the mask; a mask already
					// rinsed off waits here until the last cucumber slice is washed off too.
					if((greenmask.GetComponent<SpriteRenderer>().color.a > 0 || SpaScene.cucumbercount == 0) && facemaskcreambrush)
					{
						// Each frame inside the mask removes 0.005 mask alpha and adds 0.005 to
						// every drop.
						greenmask.GetComponent<SpriteRenderer>().color = new Color(1,1,1,greenmask.GetComponent<SpriteRenderer>().color.a-0.005f);
						ShowwaterDrops(0.005f);
						print(SpaScene.cucumbercount);
						// Finishing also requires the cucumber count at zero, so the towel unlocks
						// only once the slices are washed off as well.
						if(greenmask.GetComponent<SpriteRenderer>().color.a <= 0 && SpaScene.cucumbercount == 0)
						{
							GetComponent<AudioSource>().volume = 0f;
							showStartParticle(Vector2.zero);
							facemaskcreambrush = false;
							Destroy (gameObject.GetComponent<dragscriptgenaric>());
							transform.localPosition = startpoint;
							GetComponent<SpriteRenderer>().color = Color.gray;
							transform.FindChild("showerparticle").GetComponent<ParticleSystem>().enableEmission = false;
							towelbtn.GetComponent<BoxCollider2D>().enabled = true;
							towelbtn.GetComponent<Animator>().enabled = true;
                            handpointer.SetActive(false);
						}
					}
				}
			}
			if(name.Equals("sponge")){
				// Same fill rule as the brush, but against the pink mask's circle bounds.
				if(pinkmask.GetComponent<CircleCollider2D>().bounds.Contains(transform.FindChild("collider").transform.position))


				{
					if(pinkmask.GetComponent<SpriteRenderer>().color.a < 1)
					{
						pinkmask.GetComponent<SpriteRenderer>().color = new Color(1,1,1,pinkmask.GetComponent<SpriteRenderer>().color.a+0.005f);
						if(pinkmask.GetComponent<SpriteRenderer>().color.a >= 1)
						{
                            handpointer.SetActive(false);
                            GetComponent<AudioSource>().Stop();
							flagpinkmask = true;
							showStartParticle(Vector2.zero);
							Destroy (gameObject.GetComponent<dragscriptgenaric>());
							transform.localPosition = startpoint;
							GetComponent<SpriteRenderer>().sortingOrder = 12;
							GetComponent<SpriteRenderer>().color = Color.gray;
							shower.GetComponent<BoxCollider2D>().enabled = true;
							shower.GetComponent<Animator>().enabled = true;
						}
					}
				}
			}
			if(name.Equals("facialfoamshower")){
				if(pinkmask.GetComponent<CircleCollider2D>().bounds.Contains(transform.FindChild("dot").transform.position))
				{
					if(pinkmask.GetComponent<SpriteRenderer>().color.a > 0 && flagpinkmask)
					{
						pinkmask.GetComponent<SpriteRenderer>().color = new Color(1,1,1,pinkmask.GetComponent<SpriteRenderer>().color.a-0.005f);
						ShowwaterDrops(0.005f);
						// The dust layer fades at the same 0.005 rate as the pink mask.
						dust.GetComponent<SpriteRenderer>().color = new Color(1,1,1,dust.GetComponent<SpriteRenderer>().color.a-0.005f);
						if(pinkmask.GetComponent<SpriteRenderer>().color.a <= 0)
						{
                            handpointer.SetActive(false);
                            showStartParticle(Vector2.zero);
							flagpinkmask = false;
							GetComponent<AudioSource>().volume = 0f;
							Destroy (gameObject.GetComponent<dragscriptgenaric>());
							transform.localPosition = startpoint;
							GetComponent<SpriteRenderer>().color = Color.gray;
							transform.FindChild("showerparticle").GetComponent<ParticleSystem>().enableEmission = false;
							towelbtn.GetComponent<BoxCollider2D>().enabled = true;
							towelbtn.GetComponent<Animator>().enabled = true;
						}
					}
				}
			}
			if(name.Equals("towel"))
			{
				// The towel tests its own pivot against the pink mask bounds, not a child point.
				if(pinkmask.GetComponent<CircleCollider2D>().bounds.Contains(transform.position))
				{
					RemoveDrops(0.005f);
				}
			}			
			if(name.Equals("steamer"))
			{
				// Steam over the green mask only brings the drops in; on release, dropscount
				// decides whether the step is done.
				if(greenmask.GetComponent<CircleCollider2D>().bounds.Contains(transform.position))
				{
					ShowwaterDrops(0.005f);
				}
			}
		}
	}
	void SpaSceneToudEnded()

	{
		// Runs in every scene, before the scene check.
		transform.localPosition = startpoint;
		if(Application.loadedLevelName == "spascene")
		{
			GetComponent<SpriteRenderer>().sortingOrder = 12;
			if(name == "pimpleremover")
			{
                handpointer.SetActive(false);
                transform.FindChild("shadow").GetComponent<SpriteRenderer>().enabled = true;
			}
			if(name == "plucker")
			{
                handpointer.SetActive(false);
                transform.FindChild("pluckerdrag").GetComponent<SpriteRenderer>().enabled = false;
			}
			if(name == "shower")
			{
                handpointer.SetActive(false);
                GetComponent<AudioSource>().volume = 0f;
				transform.FindChild("showerparticle").GetComponent<ParticleSystem>().enableEmission = false;
			}
			if(name == "sponge")
			{
				GetComponent<AudioSource>().Stop();
                handpointer.SetActive(false);
                transform.FindChild("shadow").GetComponent<SpriteRenderer>().enabled = true;
			}
			if(name == "facialfoamshower")
			{
                handpointer.SetActive(false);
                GetComponent<AudioSource>().volume = 0f;
				transform.FindChild("showerparticle").GetComponent<ParticleSystem>().enableEmission = false;
			}
			if(name == "towel")
			{
				// Each drop is added to the cleaned list once, when it first reaches zero alpha,
				// so the list is full only when every drop is dry.
				if(waterdropsClanedList.Count >= waterdrops.Count)
				{
					// Strips the SpaScene component from the towel button and greys it, then
					// slides in the next tool.
					Destroy (towelbtn.GetComponent<SpaScene>());
					towelbtn.GetComponent<SpriteRenderer>().color = Color.gray;
					showStartParticle(Vector2.zero);
					ShowNextTool();
				}
				// After every release, finished or not, the dragged towel hides itself and the
				// towel button reappears.
				gameObject.SetActive(false);
				towelbtn.SetActive(true);
			}			
			if(name == "steamer")
			{
                handpointer.SetActive(false);
                transform.FindChild("steam").GetComponent<SpriteRenderer>().enabled = false;
				GetComponent<AudioSource>().volume = 0f;
				// Example: after enough steaming, dropscount is 12 and this release finishes the
				// steamer and resets the count; below 12, the steamer stays usable.
				if(dropscount >= 12)
				{
					dropscount = 0;
					Destroy (gameObject.GetComponent<dragscriptgenaric>());
					GetComponent<SpriteRenderer>().color = Color.gray;
					showStartParticle(Vector2.zero);
					towelbtn.GetComponent<BoxCollider2D>().enabled = true;
					towelbtn.GetComponent<Animator>().enabled = true;
				}
			}
			if(name == "facemaskcreambrush")
			{
				GetComponent<AudioSource>().Stop();
                handpointer.SetActive(false);
            }
			if(name.Equals("towel"))
			{
                handpointer.SetActive(false);
				GetComponent<AudioSource>().Stop();
			}
			if(name == "lemonsmall")
			{
                handpointer.SetActive(false);
			}
			if(name.Equals("blackheadremover"))
			{
                handpointer.SetActive(false);
			}
		}
	}
	void MakeupTouchBegan()
	{
		if(Application.loadedLevelName == "makeup")
		{
			if(name.Equals("eyeshadebrush"))
			{
				// The brush sound is switched by volume, not Play or Stop: 1 while held, 0 on
				// release or completion.
				GetComponent<AudioSource>().volume = 1f;
                handpointer.SetActive(true);
			}
			if(name.Equals("cheeckshadebrush"))
			{
				GetComponent<AudioSource>().volume = 1f;
                handpointer.SetActive(true);
			}
		}
	}
	
	void MakeupTouchMove()
	{
		if(Application.loadedLevelName == "makeup")
		{
			if(name.Equals("eyeshadebrush")){
				// Eye shade fills only while the brush's "edge" child is inside the target's box
				// bounds, at 0.005 per frame, so 200 frames from zero.
				if(eyeshadeobj.GetComponent<BoxCollider2D>().bounds.Contains(transform.FindChild("edge").transform.position))
				{
					if(eyeshadeobj.GetComponent<SpriteRenderer>().color.a < 1)
					{
						eyeshadeobj.GetComponent<SpriteRenderer>().color = new Color(1,1,1,eyeshadeobj.GetComponent<SpriteRenderer>().color.a+0.005f);
						if(eyeshadeobj.GetComponent<SpriteRenderer>().color.a >= 1)
						{
							GetComponent<AudioSource>().volume = 0f;
							// Records the finished eye shade on MakeUpGridManager.
							gridmanager.GetComponent<MakeUpGridManager>().flageyeshade = true;
							showStartParticle(Vector2.zero);
							// Hiding the brush ends the drag without OnMouseUp; OnDisable then
							// levels the brows and clears isdraggging.
							gameObject.SetActive(false);
                            handpointer.SetActive(false);
                        }
					}
				}
			}
			if(name.Equals("cheeckshadebrush")){
				if(cheekhadeobj.GetComponent<BoxCollider2D>().bounds.Contains(transform.FindChild("edge").transform.position))
				{
					if(cheekhadeobj.GetComponent<SpriteRenderer>().color.a < 1)
					{
						cheekhadeobj.GetComponent<SpriteRenderer>().color = new Color(1,1,1,cheekhadeobj.GetComponent<SpriteRenderer>().color.a+0.005f);
						if(cheekhadeobj.GetComponent<SpriteRenderer>().color.a >= 1)
						{
							GetComponent<AudioSource>().volume = 0f;
							gridmanager.GetComponent<MakeUpGridManager>().flagcheekshade = true;
							showStartParticle(Vector2.zero);
							gameObject.SetActive(false);
                            handpointer.SetActive(false);
                        }
					}
				}
			}
		}
	}
	
	void MakeupTouchEnded()
	{
		if(Application.loadedLevelName == "makeup")
		{
			if(name.Equals("eyeshadebrush"))
			{
				GetComponent<AudioSource>().volume = 0f;
                handpointer.SetActive(false);
            }
			if(name.Equals("cheeckshadebrush"))
			{
				GetComponent<AudioSource>().volume = 0f;
                handpointer.SetActive(false);
            }
		}
	}
	
	void showStartParticle(Vector2 point)
	{
		// Clears the shared flag so the eyes stop following once a step completes, even when no
		// OnMouseUp follows.
		eyeBallController.isdragging = false;
		GameObject.Find ("sparklesound").GetComponent<AudioSource> ().Play ();
		// Every caller passes Vector2.zero, so the stars always appear at the world origin.
		Instantiate (starparticle, point, Quaternion.identity);
		GameObject.Find ("randomsound").GetComponent<PlayRandomSound>().RandomSound();
	}
	
	void ShowwaterDrops(float opacity)
	{
		print ("ShowwaterDrops");
		foreach (GameObject _obj in waterdrops) {
			Color _c = _obj.GetComponent<SpriteRenderer>().color;
			// Mathf.Min caps alpha at 1, so drops already full stay at 1 and are counted again on
			// each call.
			_obj.GetComponent<SpriteRenderer>().color = new Color(_c.r,_c.g,_c.b,Mathf.Min(_c.a + opacity,1));
			if(_obj.GetComponent<SpriteRenderer>().color.a >= 1)
			{
				dropscount ++;
				if(dropscount >= 12)
				{
					dropscount = 12;
				}
			}
		}
	}
	void RemoveDrops(float opacity)
	{
		print ("RemoveDrops");
		foreach (GameObject _obj in waterdrops) {
			// Alpha keeps falling below zero; the Contains check keeps a drop from being listed
			// twice.
			_obj.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,_obj.GetComponent<SpriteRenderer>().color.a - opacity);
			if(_obj.GetComponent<SpriteRenderer>().color.a <= 0 && !waterdropsClanedList.Contains(_obj))
			{
				waterdropsClanedList.Add(_obj);
			}
		}
	}
	public void ShowNextTool()
	{

		// Adds CCMoveTo to send the current tool toward x -7, then places the next tool at x 7 and
		// moves it toward the origin.
		CURENTOOL.AddComponent<CCMoveTo>().create(new Vector3(-7,0,0),0.5f,true);
		NEXTTOOL.transform.position = new Vector2(7,0);
		NEXTTOOL.AddComponent<CCMoveTo>().create(Vector3.zero,0.5f,true);
		NEXTTOOL.SetActive (true);
	}


	public void RotateEyeBrow(float angle)
	{
		// Opposite signs tilt the brows symmetrically: with angle 5 the first gets -5 degrees and
		// the second 5 about z, as world angles.
		eyebrow1.transform.eulerAngles=new Vector3(0,0,-angle);
		eyebrow2.transform.eulerAngles=new Vector3(0,0,angle);
	}

    private void showHandAtPoint(Vector3 p)
    {
        handpointer.transform.position = p;
        handpointer.SetActive(true);
    }
}
