/*
 * On Start, opens an analytics session, logs a screen view for each recognised screenName, then
 * closes the session. Night adds the Nights count to the view name, and End Level also sends
 * TimePlayed.textTime as an event.
 */
using UnityEngine;

public class GoogleTracking : MonoBehaviour {
	
	public CGoogleAnalytics ga;
	public string screenName;
	
	void Start () {
		ga.analytics.TrackSession(true);
		if(screenName == "Main Menu")
		{
			ga.analytics.TrackAppview(screenName);	
		}
		if(screenName == "Night")
		{
			ga.analytics.TrackAppview(screenName + " " + PlayerPrefs.GetInt("Nights"));	
		}
		if(screenName == "End Level")
		{
			ga.analytics.TrackAppview(screenName);	
			ga.analytics.TrackEvent("Level Times", "Time", TimePlayed.textTime , 1234);
		}
		if(screenName == "Buy Game")
		{
			ga.analytics.TrackAppview(screenName);	
		}
		ga.analytics.TrackSession(false);
	}

	void Update () {
	
	}
}
