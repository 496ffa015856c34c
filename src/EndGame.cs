/*
 * When ItemCollider enters the unlocked exit, starts the camera's EndFade and lowers master volume
 * by 0.2 per second, loading scene 2 once it reaches zero. Any other entry adds a note instead.
 */
using UnityEngine;

public class EndGame : MonoBehaviour {
	
	public bool EndStatus;
	protected GameObject notes;
	public bool locked = true;
	
	void Start () {
		notes = GameObject.Find("Notes");
	}

	void Update () {
		if (EndStatus)
		{
		    AudioListener.volume -= Time.deltaTime/5;
		}
		if (EndStatus && AudioListener.volume <= 0)
		{
		    this.TheEnd();
		}
	}
	
	void OnTriggerEnter(Collider item)
	{
		if(item.collider.name == "ItemCollider" && !EndStatus && !locked)
		{
			EndStatus = true;
			Camera.main.GetComponent<EndFade>().fadeOut();
		}
		else
		{
			notes.GetComponent<Notes>().foundNotes.Add("You cannot leave without the Artifact");
		}
	}
	
	void TheEnd()
	{
		Application.LoadLevel(2);
	}
}
