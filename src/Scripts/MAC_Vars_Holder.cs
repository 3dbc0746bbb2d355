/*
 * Stores the stage size and, in Awake, replaces the string fields with their VarsWave encodings.
 * Awake reads MAC_Core_Manager.Instance, so that component's Awake must already have run.
 */
using UnityEngine;

public class MAC_Vars_Holder : MonoBehaviour
{
//==============================================================================
	public static MAC_Vars_Holder Instance;
	
	public float StartStageWidth = 1280;
	public float StartStageHeight = 591;
	/// <summary>
	/// __d_l is built from this constant with index 1.
	/// </summary>
	public const string __l = "2000";
	
	public string __s = "0";
	public string __d = "0";
	public string __d_l = __l;
	public string __t = "0";
	
//==============================================================================
	
	private void Awake()
	{
		Instance = this;
		
		// __s uses index 1 while __d and __t use index 3; both indexes produce the same layout.
		this.__s = (string)MAC_Core_Manager.Instance.VarsWave(this.__s,1,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C);
		
		this.__d = (string)MAC_Core_Manager.Instance.VarsWave(this.__d,3,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C);
		
		this.__t = (string)MAC_Core_Manager.Instance.VarsWave(this.__t,3,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C);
		
		this.__d_l = (string)MAC_Core_Manager.Instance.VarsWave(__l,1,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C);
	}
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
//==============================================================================
	
	public void GetWidthWebplayer(string width)
	{
		// int.Parse throws on a non-numeric string; the parsed value is stored as a float.
		this.StartStageWidth = int.Parse(width);
	}

	public void GetHeightWebplayer(string height)
	{
		this.StartStageHeight = int.Parse(height);
	}
	
//==============================================================================
}
