// Stand-in for the Google Analytics client for apps (a service): each call prints one line naming
// the profile and its values; nothing is sent anywhere.
using UnityEngine;

public class GoogleAnalyticsForApps
{
	protected string profile;

	public GoogleAnalyticsForApps(string profileId, string appName, string appVersion, MonoBehaviour owner)
	{
		profile = profileId + " (" + appName + " " + appVersion + ")";
	}

	public void TrackSession(bool start)
	{
		Debug.Log("analytics " + profile + ": session " + (start ? "start" : "end"));
	}

	public void TrackAppview(string screen)
	{
		Debug.Log("analytics " + profile + ": app view " + screen);
	}

	public void TrackEvent(string category, string action, string label, int value)
	{
		Debug.Log("analytics " + profile + ": event " + category + "/" + action + "/" + label + "/" + value);
	}
}
