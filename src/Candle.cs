/*
 * Runs a limited-use candle. OnGUI spends one candle on a button press or the c key, and puts it
 * out on the other button, the b key, or when its burn time runs out. While it is lit, Update
 * moves the object named Light toward the candle colour and range, then fades it back over the
 * burn time. Flicker varies this object's own light intensity. candleToggle and candleEnding are
 * static, so other scripts can read whether the candle is lit and whether it is nearly spent.
 */
using UnityEngine;
using System.Collections;

public class Candle : MonoBehaviour {
	
	public AudioClip strikingMatch;
	public AudioClip blowOut;
	public static bool candleEnding;
	public int candleCount;
	protected float candleBurn;
	protected float candleDuration;
	public static bool candleToggle = false;
	protected float timer = 3.0f;
	public GUIStyle button;
	public GUIStyle button2;
	public float duration = 5.0f;
	public Color32 normalLight;
	public Color32 candleLight;
	protected float candleLerp;
	protected float candleLerp2;
	protected float countUp;
	public GameObject theGhost;
	public GameObject ghostCamera;
	public GameObject theLight;
	public float endFogNormal;
	public float endFogCandle;
	/// <summary>
	/// Burn time falls by 5 seconds per night, from 60 on night 1 to 30 from night 7 on; a Nights
	/// value under 1 leaves it at 0.
	/// </summary>
	void Awake () 
	{
		if(PlayerPrefs.GetInt("Nights") == 1)
		{
			candleDuration = 60f;	
		}
		if(PlayerPrefs.GetInt("Nights") == 2)
		{
			candleDuration = 55f;
		}
		if(PlayerPrefs.GetInt("Nights") == 3)
		{
			candleDuration = 50f;
		}
		if(PlayerPrefs.GetInt("Nights") == 4)
		{
			candleDuration = 45f;
		}
		if(PlayerPrefs.GetInt("Nights") == 5)
		{
			candleDuration = 40f;
		}
		if(PlayerPrefs.GetInt("Nights") == 6)
		{
			candleDuration = 35f;
		}
		if(PlayerPrefs.GetInt("Nights") >= 7)
		{
			candleDuration = 30f;
		}
	}
	
	void Start () 
	{
		theGhost = GameObject.Find("Ghost Capsule");
		ghostCamera = GameObject.Find("Ghost Camera");
		theLight = GameObject.Find("Light");
		StartCoroutine(Flicker());
	}

	void Update () 
	{
		timer+=Time.deltaTime;
		
		if(candleToggle)
		{
			candleBurn-=Time.deltaTime;
			countUp+=Time.deltaTime;
			// candleLerp ramps the light up over duration seconds; candleLerp2 fades it back over
			// the whole burn time.
			candleLerp = countUp / duration;
			candleLerp2 = countUp / candleDuration;
			theLight.transform.light.color = Color.Lerp(normalLight, candleLight, candleLerp);
			theLight.transform.light.range = Mathf.Lerp(minRange, maxRange, candleLerp);
			
			
			
			// Mathf.Lerp clamps t, so once countUp reaches duration the range is exactly maxRange
			// and this fade overrides the ramp every frame. With the defaults and a burn time of
			// 60, at 30 seconds the range is Lerp(7, 5, 0.5) = 6.
			if(theLight.transform.light.range == maxRange)
			{
				theLight.transform.light.color = Color.Lerp(candleLight, normalLight, candleLerp2);
				theLight.transform.light.range = Mathf.Lerp(maxRange, minRange, candleLerp2);
			}
			
			if(candleBurn < 10f)
			{
				candleEnding = true;
			}
			else
			{
				candleEnding = false;
			}
			
		}
		
	}
	
	public void Reset()
	{
		theLight.transform.light.color = normalLight;
		theLight.transform.light.range = minRange;
	}
	
	public float minFlickerSpeed = 0.01f;
	public float maxFlickerSpeed = 0.1f;
	public float minLightIntensity = 3f;
	public float maxLightIntensity = 3f;
	public float minRange = 5f;
	public float maxRange = 7f;
	IEnumerator Flicker () 
	{
	    while (true)
	    {
	        // With the default bounds of 3 and 3 the intensity stays constant; lighting the candle
	        // lowers the minimum to 2, so it flickers between 2 and 3.
	        light.intensity = Random.Range(minLightIntensity, maxLightIntensity);
	        yield return new WaitForSeconds(Random.Range(minFlickerSpeed, maxFlickerSpeed));
		}
	}
	
	void OnGUI()
	{
		if(!RandomScare.inProgress)
		{
		if(!candleToggle)
		{
			// timer is zeroed on every toggle and grows only in Update, so another OnGUI pass in
			// the same frame cannot undo a change.
			if(timer > 0)
			{
				if(!MapCam.theMap)
				{
				if(GUI.Button(new Rect(0, 0, 80, 100), "x " + candleCount.ToString(), button) || Input.GetKey("c"))
				{
					if(candleCount > 0)
					{
						countUp = 0f;
						AudioSource.PlayClipAtPoint( strikingMatch, transform.position);
						candleToggle = true;
						timer = 0.0f;
						candleCount -=1;
						candleBurn = candleDuration;
						ghostCamera.camera.farClipPlane = 15f;
						audio.Play();
						minLightIntensity = 2f;
					}
				}
				}
			}
		}
		else
		{
			if(timer > 0 && !MapCam.theMap)
			{
				if(GUI.Button(new Rect(0, 0, 80, 100), "x " + candleCount.ToString(), button2) || Input.GetKey("b"))
				{
					AudioSource.PlayClipAtPoint( blowOut, transform.position);
					theLight.transform.light.color = normalLight;
					theLight.transform.light.range = minRange;
					candleToggle = false;
					timer = 0.0f;
					candleBurn = candleDuration;
					ghostCamera.camera.farClipPlane = 10f;
					audio.Stop();
					minLightIntensity = 3f;
				}
			}
		}
		
		if(candleToggle && candleBurn <= 0f)
		{
			theLight.transform.light.color = normalLight;
			theLight.transform.light.range = minRange;
			candleToggle = false;
			timer = 0.0f;
			candleBurn = candleDuration;
			ghostCamera.camera.farClipPlane = 10f;
			audio.Stop();
			minLightIntensity = 3f;
		}
		}
	}
}
