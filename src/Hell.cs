/*
 * Recolours the map by night. Awake finds the rooms, pillars and ceiling-floor object, and Start
 * applies the half hell look on nights 3 to 5 and the full look from night 6. hellModeOff puts
 * back the look for the current night. Each mode swaps sharedMaterial on every found renderer with
 * entries of materials, which must hold at least seven entries.
 */
using UnityEngine;

public class Hell : MonoBehaviour {
	public GameObject[] mapRooms;
	public GameObject mapCeilingFloor;
	public GameObject[] pillars;
	public Material[] materials;
	public bool hell = false;
	
	void Awake()
	{
		mapCeilingFloor = GameObject.Find("Ceiling-Floor");
		pillars = GameObject.FindGameObjectsWithTag("Pillar");
		mapRooms = GameObject.FindGameObjectsWithTag("Map");
	}
	
	void Start () 
	{
		if(PlayerPrefs.GetInt("Nights") == 3 || PlayerPrefs.GetInt("Nights") == 4 || PlayerPrefs.GetInt("Nights") == 5)
		{
			hellSemiModeOn();
		}
		
		if(PlayerPrefs.GetInt("Nights") >= 6)
		{
			hellModeOn();
		}
	
	}
	
	public void hellSemiModeOn()
	{
		hell = true;
		
		if(hell)
		{
			foreach(GameObject go in mapRooms)
			{
				go.renderer.sharedMaterial = materials[6];
			}
			
			foreach(GameObject go in pillars)
			{
				go.renderer.sharedMaterial = materials[4];
			}
			
			mapCeilingFloor.renderer.sharedMaterial = materials[2];
		}
	}
	
	public void hellModeOn()
	{
		hell = true;
		
		if(hell)
		{
			foreach(GameObject go in mapRooms)
			{
				go.renderer.sharedMaterial = materials[1];
			}
			
			foreach(GameObject go in pillars)
			{
				go.renderer.sharedMaterial = materials[5];
			}
			
			mapCeilingFloor.renderer.sharedMaterial = materials[3];
		}
	}
	
	public void hellModeOff()
	{
		hell = false;
		
		if(!hell)
		{
			// Nights 1 to 3 get the base set, 4 and 5 the half hell set, and 6 or more the full
			// set. For nights 4 and above, turning hell off therefore leaves the Start look in
			// place. With Nights 0, nothing changes.
			if(PlayerPrefs.GetInt("Nights") == 1 || PlayerPrefs.GetInt("Nights") == 2 || PlayerPrefs.GetInt("Nights") == 3)
			{
				foreach(GameObject go in mapRooms)
				{
					go.renderer.sharedMaterial = materials[0];
				}
				
				foreach(GameObject go in pillars)
				{
					go.renderer.sharedMaterial = materials[4];
				}
				
				mapCeilingFloor.renderer.sharedMaterial = materials[2];
			}
			
			if(PlayerPrefs.GetInt("Nights") == 4 || PlayerPrefs.GetInt("Nights") == 5)
			{
				foreach(GameObject go in mapRooms)
				{
					go.renderer.sharedMaterial = materials[6];
				}
				
				foreach(GameObject go in pillars)
				{
					go.renderer.sharedMaterial = materials[4];
				}
				
				mapCeilingFloor.renderer.sharedMaterial = materials[2];
			}
			
			if(PlayerPrefs.GetInt("Nights") >= 6)
			{
				foreach(GameObject go in mapRooms)
				{
					go.renderer.sharedMaterial = materials[1];
				}
				
				foreach(GameObject go in pillars)
				{
					go.renderer.sharedMaterial = materials[5];
				}
				
				mapCeilingFloor.renderer.sharedMaterial = materials[3];
			}
		}
	}
}
