/*
 * Holds the level's ball, name and goal and fail counts. Awake sets Instance and then rewrites the
 * text counters __NOG and __NOF through MAC_Core_Manager's VarsWave with mode 1, so
 * MAC_Core_Manager.Instance must already exist, which Stadium ensures by adding that component
 * first.
 */
using UnityEngine;

public class Game_Level_Manager : MonoBehaviour 
{
	public static Game_Level_Manager Instance;

	public GameObject BallHolder;
	public string CurrentLevel;

	public int NbrOfGoals;
	public int NbrOfFails;
	public string __NOG = "0";
	public string __NOF = "0";
	
	public AudioClip Goal_Sds;
	public AudioClip Fail_Sds;
	
	private void Awake()
	{
		Instance = this;
		
		this.__NOG = (string)MAC_Core_Manager.Instance.VarsWave(this.__NOG,1,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C);
		
		this.__NOF = (string)MAC_Core_Manager.Instance.VarsWave(this.__NOF,1,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C);
	}
	
//=============================================================================================================
}
