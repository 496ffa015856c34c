/*
 * Places the artifact at a random ItemSpawn-tagged object and spins it at 20 degrees per second.
 * If that spawn's grandparent is Big_box_Prefab, the "lavendar diamond" child stays hidden until
 * the box's BoxSound reports boxUnlocked.
 */
using UnityEngine;

public class Artifact : MonoBehaviour {
	
	/// <summary>
	/// This field is static, so all instances share it and each Awake overwrites it.
	/// </summary>
	public static GameObject selectedItemSpawn;
	public GameObject[] itemSpawns;
	public bool lockStatus;
	BoxSound boxSound;
	protected bool completed;
	// Use this for initialization
	void Awake () 
	{
		itemSpawns = GameObject.FindGameObjectsWithTag("ItemSpawn");
		// The integer Random.Range excludes its maximum, so any index from 0 to Length-1 can be
		// picked.
		selectedItemSpawn = itemSpawns[Random.Range(0, itemSpawns.Length)];
		this.transform.position = selectedItemSpawn.transform.position;
		if(selectedItemSpawn.transform.parent.parent.gameObject.name == "Big_box_Prefab")
		{
			boxSound = selectedItemSpawn.transform.parent.parent.gameObject.GetComponent<BoxSound>();
			transform.FindChild("lavendar diamond").gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(selectedItemSpawn.transform.parent.parent.gameObject.name == "Big_box_Prefab")
		{
			lockStatus = boxSound.boxUnlocked;
			// completed makes the reveal happen only once.
			if(lockStatus && !completed)
			{
				transform.FindChild("lavendar diamond").gameObject.SetActive(true);
				completed = true;
			}
		}
		transform.Rotate(Vector3.up * 20 * Time.deltaTime);
	}
}
