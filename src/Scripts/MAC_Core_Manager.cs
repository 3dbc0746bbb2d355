/*
 * Holds three random ints in MAC and converts values to and from strings mixed with random filler
 * characters. Awake draws M, A and C from ranges read from the names of tagged scene objects, so
 * those objects must exist and have numeric names. VarsWave is the routine other scripts call:
 * each even index undoes the string built by the odd index before it. IntWaveA and IntWaveB build
 * and read a longer digit-by-digit form that depends on the names of the "MCM_K" and "MCM_S"
 * objects. The coroutines call web services, and GetRankedUsersWebService fills the private
 * ranking arrays from a semicolon-separated reply.
 */
using UnityEngine;
using System.Collections;

public class MAC_Core_Manager : MonoBehaviour
{
//==================================================================================================================

	public static MAC_Core_Manager Instance;
	
	/// <summary>
	/// Each int sits next to an object copy that Awake assigns along with it.
	/// </summary>
	public struct MAC_Data_Struct
	{
		public int M;
		internal object __M;
		
		public int A;
		internal object __A;
		
		public int C;
		internal object __C;
	}
	
	public string FatalExceptionCode = string.Empty;

	public MAC_Data_Struct MAC = new MAC_Data_Struct();

	private string[] RankedUserData;
	private int RankedUserNbr;
	private string[] RankedUserName;
	private string[] RankedUserScore;
	private Object[] RankedUserFbAvatar;
	private int RankedUserWindowsIndex;

//==================================================================================================================
	
	private void Awake()
	{
		Instance = this;
		
		GameObject Game_Mod1 = GameObject.FindWithTag("MCM_R1");
		// int.Parse throws if the object's name isn't a plain integer.
		MAC.__M = MAC.M =  int.Parse(Game_Mod1.name);

		GameObject Game_Mod2 = GameObject.FindWithTag("MCM_R2");
		MAC.__A = MAC.A =  int.Parse(Game_Mod2.name);
		
		GameObject Game_Mod3 = GameObject.FindWithTag("MCM_R3");
		MAC.__C = MAC.C =  int.Parse(Game_Mod3.name);
		
		GameObject Game_Mod4 = GameObject.FindWithTag("MCM_R4");
		MAC.__C = MAC.C =  int.Parse(Game_Mod4.name);

		// These draws replace the values assigned above. Random.Range with int bounds excludes the
		// upper bound, so M lies in [R2, R1), A in [R3, R2) and C in [R3, R4).
		MAC.__M = MAC.M = Random.Range(int.Parse(Game_Mod2.name),int.Parse(Game_Mod1.name));
		MAC.__A = MAC.A = Random.Range(int.Parse(Game_Mod3.name),int.Parse(Game_Mod2.name));
		MAC.__C = MAC.C = Random.Range(int.Parse(Game_Mod3.name),int.Parse(Game_Mod4.name));
	}

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

//==================================================================================================================
	
	public string IntWaveA(string value)
	{
		char[] chars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789!@$?_-".ToCharArray();
		char[] chars1 = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ".ToCharArray();
		string TempStr = null;
		int Number;
		int TempInt = Random.Range(1,9);
		int Delta;
		GameObject Game_Mod1 = GameObject.FindWithTag("MCM_K");
		GameObject Game_Mod2 = GameObject.FindWithTag("MCM_S");
		
		int[] IntWaved = new int[value.Length];
		string[] StrWaved = new string[value.Length];

		// Only input containing "MAC" is processed. The marker is removed, and every remaining
		// character must be a digit.
		if(value.Contains("MAC"))
		{
			value = value.Replace("MAC",string.Empty);
			for(int i=0;i<value.Length;i++)
			{
				if(int.TryParse(value.Substring(i,1),out Number))
					IntWaved[i] = int.Parse(value.Substring(i,1));
				else
				{
					print("Invalide Value ==> Code 001");
					FatalExceptionCode = "Invalide Value ==> Code 001";
				}
			}
			for(int i=0;i<value.Length;i++)
			{
				// Each digit is offset by the number in the "MCM_K" name. The absolute difference
				// replaces "00" in the "MCM_S" name, giving one number per digit.
				Delta = IntWaved[i] - int.Parse(Game_Mod1.name);
				string IntWavedModif = Game_Mod2.name.Replace("00",Mathf.Abs(Delta).ToString());
				if(int.TryParse(IntWavedModif,out Number))
					IntWaved[i] = int.Parse(IntWavedModif);
				else
				{
					print("Invalide Value ==> Code 002");
					FatalExceptionCode = "Invalide Value ==> Code 002";
				}
			}
			
			for(int i=0;i<value.Length;i++)
			{
				// Each number must have at least four digits. Each of its first four digits is
				// followed by TempInt random characters, where TempInt is 1 to 8.
				for(int j=0;j<4;j++)
				{
					string TempStr2 = IntWaved[i].ToString();
					StrWaved[i] += TempStr2.Substring(j,1);
					for(int k=0;k<TempInt;k++)
					{
						StrWaved[i] += chars[Random.Range(0,chars.Length)];
					}
				}
			}
			
			// The output starts with the filler count as a single digit and ends with that many
			// letters, which IntWaveB strips off.
			TempStr = TempInt.ToString();
			
			for(int i=0;i<StrWaved.Length;i++)
			{
				TempStr += StrWaved[i];
			}
			for(int i=0;i<TempInt;i++)
			{
				TempStr += chars1[Random.Range(0,chars1.Length)];
			}

			print ("IWA Done");
		}
		else
		{
			print("Invalide Value ==> Code 003");
			FatalExceptionCode = "Invalide Value ==> Code 003";
		}

		return TempStr;
	}
	
	public string IntWaveB(string value)
	{
		string TempStr = string.Empty;
		int Number;
		int Count = 0;
		
		// Reads the filler count from the first character, drops that character and the trailing
		// letters, then keeps every (count + 1)th character.
		int TempInt = int.Parse(value.Substring(0,1));
		GameObject Game_Mod1 = GameObject.FindWithTag("MCM_K");
		GameObject Game_Mod2 = GameObject.FindWithTag("MCM_S");
		if(int.TryParse(value.Substring(0,1), out Number))
		{		
			value = value.Substring(1,value.Length-1);
			value = value.Substring(0,value.Length-TempInt);
			
			for(int i=0;i<value.Length;)
			{
				Count++;
				TempStr += value.Substring(i,1);
				i=i+TempInt+1;
			}
			
			string[] newStringR = new string[Count];
			// Every fourth slot holds a four-character block. The other slots stay null and are
			// never read.
			for(int i=0;i<newStringR.Length;i+=4)
			{
				newStringR[i] = TempStr.Substring(i,4);
			}
			
			TempStr = null;
			
			for(int i=0;i<newStringR.Length;i+=4)
			{
				if(int.TryParse(newStringR[i].Substring(1,2),out Number))
				{
					// A block is accepted only if its first and fourth characters match the first
					// and fourth characters of the "MCM_S" name. Its middle two digits are
					// subtracted from the "MCM_K" number and the result is appended.
					if(newStringR[i].Substring(0,1) == Game_Mod2.name.Substring(0,1) && newStringR[i].Substring(3,1) == Game_Mod2.name.Substring(3,1))
					{
						int ReleaseValue = int.Parse(newStringR[i].Substring(1,2));
						TempStr += (int.Parse(Game_Mod1.name)-ReleaseValue);
					}
					else
					{
						print("Invalide Value ==> Code 004");
						FatalExceptionCode = "Invalide Value ==> Code 004";
					}
				}
				else
				{
					print("Invalide Value ==> Code 005");
					FatalExceptionCode = "Invalide Value ==> Code 005";
				}
			}

			print ("IWB Done");
		}
		else
		{
			print("Invalide Value ==> Code 006");
			FatalExceptionCode = "Invalide Value ==> Code 006";
		}
		
		return TempStr;
	}

	/// <summary>
	/// Index 1 and index 3 write the filler count (1 to 8) as one digit, then each character of
	/// value followed by that many random characters. Index 2 and index 4 read that digit, keep
	/// every (count + 1)th character and parse the result as an int or a float. Index 5 also puts
	/// three random characters in front, and index 6 cuts them off. For example, "5" with a count
	/// of 3 becomes "35" plus three random characters, and index 2 turns that back into 5.
	/// </summary>
	public object VarsWave(object value, int index, int m, int a, int c)
	{
		object TempStr = null;
		char[] TempChars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789!@$?_-".ToCharArray();

		if(index == 1)
		{
			string TempStr2 = string.Empty;
			int TempInt = Random.Range(1,9);
			TempStr = value;
			for(int i=0;i<TempStr.ToString().Length;i++)
			{
				TempStr2 += TempStr.ToString().Substring(i,1);
				for(int j=0;j<TempInt;j++)
				{
					TempStr2 += TempChars[Random.Range(0,TempChars.Length)];
				}
			}
			TempStr = TempInt.ToString()+TempStr2;
		}
		
		if(index == 2)
		{
			// Only one digit is read, which matches the single-digit count of 1 to 8 that the odd
			// indexes write.
			int TempGlobal = int.Parse(value.ToString().Substring(0,1));
			value = value.ToString().Remove(0,1);
			for(int i=0;i<value.ToString().Length;)
			{
				TempStr += value.ToString().Substring(i,1);
				i=i+TempGlobal+1;
			}
			TempStr = int.Parse(TempStr.ToString());
		}

		if(index == 3)
		{
			string TempStr2 = string.Empty;
			int TempInt = Random.Range(1,9);
			TempStr = value;
			for(int i=0;i<TempStr.ToString().Length;i++)
			{
				TempStr2 += TempStr.ToString().Substring(i,1);
				for(int j=0;j<TempInt;j++)
				{
					TempStr2 += TempChars[Random.Range(0,TempChars.Length)];
				}
			}
			TempStr = TempInt.ToString()+TempStr2;
		}

		if(index == 4)
		{
			int TempGlobal = int.Parse(value.ToString().Substring(0,1));
			value = value.ToString().Remove(0,1);
			for(int i=0;i<value.ToString().Length;)
			{
				TempStr += value.ToString().Substring(i,1);
				i=i+TempGlobal+1;
			}
			TempStr = float.Parse(TempStr.ToString());
		}

		if(index == 5)
		{
			string TempStr2 = string.Empty;
			int TempInt = Random.Range(1,9);

			for(int i=0;i<3;i++)
			{
				TempStr2 += TempChars[Random.Range(0,TempChars.Length)];
			}
			value = TempStr2+value;
			for(int i=0;i<value.ToString().Length;i++)
			{
				TempStr += value.ToString().Substring(i,1);
				for(int j=0;j<TempInt;j++)
				{
					TempStr += TempChars[Random.Range(0,TempChars.Length)].ToString();
				}
			}

			TempStr = TempInt.ToString()+TempStr;
		}

		if(index == 6)
		{
			int TempGlobal = int.Parse(value.ToString().Substring(0,1));
			value = value.ToString().Remove(0,1);
			for(int i=0;i<value.ToString().Length;)
			{
				TempStr += value.ToString().Substring(i,1);
				i=i+TempGlobal+1;
			}
			TempStr = TempStr.ToString().Remove(0,3);
		}
		return TempStr;
	}

//==================================================================================================================

	public IEnumerator UpdateScoreWebService(string input)
	{
		WWWForm form = new WWWForm();
		form.AddField("score", input);
		WWW updateScore = new WWW("http://scores.game-promo.example/servicemobile/updatescore.php",form);
		yield return updateScore;
	}

	/// <summary>
	/// Posts an empty "score" field and waits for the request to finish.
	/// </summary>
	public IEnumerator GotchaWebService()
	{
		WWWForm form = new WWWForm();
		string sender = string.Empty;

		form.AddField("score", sender);
		WWW gotcha = new WWW("https://game-promo.example/promo/servicemobile/ping_token.php",form);
		yield return gotcha;
	}
	
	public IEnumerator GetRankedUsersWebService()
	{
		WWW getRankedUsers = new WWW("https://game-promo.example/promo/servicemobile/classement.php");
		yield return getRankedUsers;
		
		string chain = getRankedUsers.text;
		// The reply is read as groups of three fields: an id, a name and a score.
		string[] split = chain.Split(';');
		
		RankedUserData = new string[split.Length];
		
		int tabIndex = 0;
		foreach( string s in split )
		{
			// Blank entries are left null but still take their slot, so positions stay aligned
			// with split.
			if (s.Trim() != string.Empty)
			{
				RankedUserData[tabIndex] = s;
			}
			tabIndex++;
		}
		
		// Counts complete groups and treats the last part as a trailer. For example, 7 parts give
		// i = 0 and i = 3, so two users.
		for (int i = 0; i <= (split.Length - 4); i += 3 )
		{
			RankedUserNbr ++;
		}

		tabIndex = 0;
		RankedUserName = new string[RankedUserNbr];
		for (int i = 0; i <= (split.Length - 4); i += 3 )
		{
			RankedUserName[tabIndex] = RankedUserData[ (i + 1) ].ToString() ;
			tabIndex ++;
		}

		tabIndex = 0;
		RankedUserScore = new string[RankedUserNbr];
		for (int i = 0; i <= (split.Length - 4); i += 3 )
		{
			RankedUserScore[tabIndex] = RankedUserData[ (i + 2) ].ToString() ;
			tabIndex ++;
		}

		tabIndex = 0;
		RankedUserFbAvatar = new Object[RankedUserNbr];
		for (int i = 0; i <= (split.Length - 4); i += 3 )
		{
			// Each id goes into a Facebook profile picture request, fetched one at a time. A
			// failed download leaves that avatar null.
			WWW picture = new WWW("https://graph.facebook.com/"+ RankedUserData[i].ToString() +"/picture?type=small");
			yield return picture;
			
			if(picture.error == null)
			{
				RankedUserFbAvatar[tabIndex] = picture.texture;
			}

			tabIndex ++;
		}
	}
}
