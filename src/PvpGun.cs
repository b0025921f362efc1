/*
 * A MonoBehaviour with empty Start and Update methods; AcPvpChangeRPG uses it to find and toggle
 * the gun object under the right hand.
 */
using UnityEngine;

public class PvpGun : MonoBehaviour 
{
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
