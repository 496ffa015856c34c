using UnityEngine;
using System.Runtime.InteropServices;
 
public class CallAppiraterU : MonoBehaviour {
	
#if UNITY_IPHONE
	[DllImport ("__Internal")]
	private static extern void _StartLookup(string service, string domain);
#endif

	// Use this for initialization
	void Start () {
		#if UNITY_IPHONE

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_StartLookup("_daap._tcp","local");
		}
		#endif
	}
}
