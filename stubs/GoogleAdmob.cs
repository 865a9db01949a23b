// Stand-in for the ad service's script: it only prints that an ad was requested and shown.
// Nothing is paid or earned through it.
using UnityEngine;

public class GoogleAdmob : MonoBehaviour
{
	public void OnMouseDown() { Debug.Log("GoogleAdmob (stand-in): ad requested"); }
	public void OnMouseUp() { Debug.Log("GoogleAdmob (stand-in): ad shown"); }
}
