using UnityEngine;

public class CGoogleAnalytics : MonoBehaviour {

	private GoogleAnalyticsForApps m_ga;
	
	public string appname;
	public string appversion = "0.0.1";
	
	public string profileId;
	
	public bool autoConnect = true;
	
	/// <summary>
	/// Connects on first read when autoConnect is set; otherwise this stays null until Connect is
	/// called.
	/// </summary>
	public GoogleAnalyticsForApps analytics
	{
		get 
		{
			//auto connects if needed
			if(m_ga == null && autoConnect)
			{
				Connect();
			}
			
			return m_ga;
		}
	}	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Builds the client only once; later calls keep the existing instance.
	/// </summary>
	public void Connect()
	{
		if(m_ga == null)
			m_ga = new GoogleAnalyticsForApps(profileId, appname, appversion, this);		
	}
}
