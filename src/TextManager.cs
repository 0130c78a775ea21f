/*
 * Plays a two-character dialogue typed out letter by letter, then moves the camera and loads the
 * next scene. The static SCENENUMEBR picks the script, the scene to load and the camera x position
 * (1, 2 and 3 give -5.5, 0 and 5.5). Control loops through Invoke: StartSentence clears a bubble
 * and calls ShowText, which appends one character every 0.1 seconds and schedules TextCompleted
 * two seconds after the last one. TextCompleted advances LineNumber and calls that scene's dialog
 * method, which starts the next sentence or, once past the last one, calls DisscussionCompleted.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TextManager : MonoBehaviour
{

	public GameObject character1text;
	public GameObject character2text;
	/// <summary>
	/// index is the next character of texttoShow to append. LineNumber starts at 0, so the first
	/// TextCompleted makes it 1.
	/// </summary>
	private int index;
	public static int SCENENUMEBR =1;
	private GameObject objsel;
	private int LineNumber;
	string texttoShow = string.Empty;


	public List<Animator> character1animations;
	public List<Animator> character2animations;
	public List<GameObject> CharactersList;

	void Start()
	{
		Camera.main.aspect = 0.5625f;
		TextCompleted ();
	}

	//  next button
void TextCompleted()
	{
	
		print ("TextCompleted");

		if(objsel != null)
		{
			// The bubble is the text object's grandparent, the same object StartSentence turns on.
			objsel.transform.parent.parent.gameObject.SetActive(false);
		}

		index = 0;
		LineNumber ++;
		if(SCENENUMEBR == 1)
		{
			Camera.main.transform.position = new Vector3(-5.5f , 0,-10);
			SpaSceneText ();
		}

		if(SCENENUMEBR == 2)
		{
			Camera.main.transform.position = new Vector3(0 , 0,-10);
			MakeupText ();
		}

		if(SCENENUMEBR == 3)
		{
			Camera.main.transform.position = new Vector3(5.5f , 0,-10);
			DressupText ();
		}

	}

	//  Scene 1  dialog

	void SpaSceneText()
	{
			if(LineNumber == 1)
		{
			StartSentence("Hi there!",character2text);
		}

		if(LineNumber == 2)
		{
			StartSentence("Hey, Whats up?",character1text);
		}
		
		if(LineNumber == 3)
		{
			StartSentence("I'm just coming \n from university.",character2text);
		}
		
		if(LineNumber == 4)
		{
			StartSentence("Thats great.. I did not \n come university today,\n i had an appointment.",character1text);
		}
		
		if(LineNumber == 5)
		{
			StartSentence("Well.. \nthen you might not \nbe aware of the prom \nnight we have today.",character2text);
		}
		
		if(LineNumber == 6)
		{
			StartSentence("Prom night??",character1text);
		}
		
		if(LineNumber == 7)
		{
			StartSentence("Yes..!",character2text);
		}
		
		if(LineNumber == 8)
		{
			StartSentence("Ohhhh... thank you for \n informing me, I will love \nto attend  prom night.!",character1text);
		}
		
		if(LineNumber == 9)
		{
			StartSentence("That's great.",character2text);
		}
		
		if(LineNumber == 10)
		{
			StartSentence("i think i should start \npreparation from now, i can \n see spa  behind you \nlets go there.",character1text);
		}
		
		if(LineNumber == 11)
		{
			StartSentence("Yes lets go",character2text);
		}
		
		if(LineNumber == 12)
		{
			StartSentence("Yaaayyy!!",character1text);
		}


		
		// LineNumber 13 is one past the spa script's last sentence, so the dialog ends here; the
		// other two scripts end at 8.
		if(LineNumber == 13)
		{
			DisscussionCompleted();
		}


	}


	// scene 2  dialog text
	void MakeupText()
	{
		if(LineNumber == 1)
		{
			StartSentence("It was really fun.",character2text);
		}
		
		if(LineNumber == 2)
		{
			StartSentence("Yes.. the party \nwill be more fun.",character1text);
		}
		
		if(LineNumber == 3)
		{
			StartSentence("It will be, its \nalways fun to attend\n prom.",character2text);
		}
		
		if(LineNumber == 4)
		{
			StartSentence("Whats your next \n plan right \nnow??",character1text);
		}
		
		if(LineNumber == 5)
		{
			StartSentence("I'm thinking to \n go for\n make up.",character2text);
		}
		
		if(LineNumber == 6)
		{
			StartSentence("ok lets go \n there.",character1text);
		}
		
		if(LineNumber == 7)
		{
			StartSentence("Great.",character2text);
		}
		


		if(LineNumber == 8)
		{
			DisscussionCompleted();
		}


	}

	void DressupText()
	{
		if(LineNumber == 1)
		{
			StartSentence("Hey see, my \n make up looks so\n adorable.",character2text);
		}
		
		if(LineNumber == 2)
		{
			StartSentence("yes it is the\n best make up \nyou ever had.",character1text);
		}
		
		if(LineNumber == 3)
		{
			StartSentence("I think i should \nbuy new dress \nfor prom.",character2text);
		}
		
		if(LineNumber == 4)
		{
			StartSentence("Umm.. shopping is \nalways fun, i would like\nto join you.",character1text);
		}
		
		if(LineNumber == 5)
		{
			StartSentence("Ok come with me.",character2text);
		}
		
		if(LineNumber == 6)
		{
			StartSentence("lets go to \n the mall.",character1text);
		}
		
		if(LineNumber == 7)
		{
			StartSentence("yaaay.. i will try \n different attires.",character2text);
		}





		if(LineNumber == 8)
		{
			DisscussionCompleted();
		}



	}
	void ShowText()
	{
		objsel.GetComponent<Text>().text += texttoShow[index].ToString();

		// While a sentence types, only the speaker's animators run and the other character's are
		// switched off.
		foreach(Animator aniobj in character1animations)
		{
			if(objsel == character1text)
			{
				aniobj.enabled= true;
			}
			else
			{
				aniobj.enabled =false;
			}
		}
		
		foreach(Animator aniobj in character2animations)
		{
			if(objsel == character2text)
			{
				aniobj.enabled= true;
			}
			else
			{
				aniobj.enabled =false;
			}
		}



		index ++;

		// Example: "Yes..!" has 6 characters. The first appears at once, the last after 0.5
		// seconds, and TextCompleted runs at 2.5 seconds.
		if(index < texttoShow.Length)
		{
			Invoke("ShowText" , 0.1f);
		}
		else	
		{
			Invoke("TextCompleted" , 2 );


		
		}

		print ("ShowText");

	}


	/// <summary>
	/// The text must be cleared here because ShowText appends with +=.
	/// </summary>
	void StartSentence(string sentence , GameObject obj)
	{
		obj.transform.parent.parent.gameObject.SetActive(true);

		texttoShow = sentence;

		 objsel = obj;
		objsel.GetComponent<Text>().text = string.Empty;
		ShowText ();
	}


	void DisscussionCompleted()
	{
			print ("DisscussionCompleted...........");

		foreach(GameObject obj in CharactersList)
		{
			obj.SetActive(false);
		}

		foreach(Animator aniobj in character1animations)
		{
			aniobj.enabled= false;
			
		}
		
		foreach(Animator aniobj in character2animations)
		{
			
			aniobj.enabled= false;
		}


		// For each scene the camera Animator is enabled and the camera slides to its own spot over
		// one second. The load is invoked at 1.1 seconds so the move finishes first.
		if(SCENENUMEBR == 1)
		{

			Camera.main.GetComponent<Animator>().enabled = true;
			Camera.main.gameObject.AddComponent<CCMoveTo>().create(new Vector3(-6.45f , 0.64f,-10),1,false);

		}
		
		if(SCENENUMEBR == 2)
		{
			Camera.main.GetComponent<Animator>().enabled = true;
			Camera.main.gameObject.AddComponent<CCMoveTo>().create(new Vector3(0f , 0.64f,-10),1,false);

		}
		
		if(SCENENUMEBR == 3)
		{
			Camera.main.GetComponent<Animator>().enabled = true;
			Camera.main.gameObject.AddComponent<CCMoveTo>().create(new Vector3(6.45f , 0.64f,-10),1,false);
		}



		Invoke("changeScene", 1.1f);



	}


	void changeScene()
	{
		if(SCENENUMEBR == 1 )
		{
			Application.LoadLevel("spascene");
		}

		if(SCENENUMEBR ==2)
		{
			Application.LoadLevel("makeup");
		}

		if(SCENENUMEBR ==3)
		{
			Application.LoadLevel("dressupscene");
		}

	}



	// skip button
	void OnMouseDown()
	{

		// The skip button goes straight to changeScene and passes over the rest of the dialog and
		// the camera move.
		if(this.gameObject.name == "skipbtn")
		{
			changeScene();
		}

	}



}
