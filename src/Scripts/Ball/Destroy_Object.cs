using UnityEngine;

public class Destroy_Object : MonoBehaviour 
{
	public float DestroyTime = 5;

	// Use this for initialization, once the script is enabled
	void Start () 
	{
		Destroy(this.gameObject,DestroyTime);
	}
	
//=============================================================================================================
}
