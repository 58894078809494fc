/*
 * Builds Resources paths for character animation objects and defines the per-character slot record
 * that holds them. Load_CharaData starts from the character number and appends a suffix chosen by
 * the character type. RANDOM is first replaced by one of seven Nolmal types through
 * Random_CharaChange, and TopScene checks saved result flags. ChangeString_PushInt turns one digit
 * character of a string into its value.
 */
using UnityEngine;
using MyLibrary;

/// <summary>
/// Animation data library.
/// </summary>
public class Animation_DataLibrary : MonoBehaviour
{
	/// <summary>
	/// Serializable per-character record holding the spawned animation object, its Animation
	/// component, the slot index and an event number.
	/// </summary>
	[System.Serializable]
	public class AnimationDataClass
	{
		public GameObject goCharaAnimation;
		public Animation Am;
		public int CharaNo;
		public int EventNo;
	}
	private const int MaxAnimeType = 7;
	
	#region Method
	/// <summary>
	/// Reads one character: '0' to '9' give 0 to 9, so ("a5", 1) gives 5, and any other character
	/// logs an error and returns -1.
	/// </summary>
	protected int ChangeString_PushInt(string StChangeString, int index)
	{
		switch (StChangeString[index])
		{
		case '0':
			return 0;
		case '1':
			return 1;
		case '2':
			return 2;
		case '3':
			return 3;
		case '4':
			return 4;
		case '5':
			return 5;
		case '6':
			return 6;
		case '7':
			return 7;
		case '8':
			return 8;
		case '9':
			return 9;
		default:
			Debug.LogError(">>>>NotIndex");
			return -1;
		}
	}
	/// <summary>
	/// Load_s the chara data.
	/// </summary>
	/// <returns>The chara data.</returns>
	/// <param name="CharaType">Chara type.</param>
	/// <param name="m_CharaNo">Chara no.</param>
	protected string Load_CharaData(EnumCharaType CharaType, int m_CharaNo)
	{
		// The number is written without padding, so character 2 with Type_B gives
		// "Chara/CharaAnimation2_Results_2".
		string st = "Chara/CharaAnimation" + m_CharaNo.ToString("0") + "_";
		
		if (CharaType == EnumCharaType.RANDOM)
		{
			CharaType = Random_CharaChange();
		}
		switch (CharaType)
		{
		case EnumCharaType.Type_A:
			st += "Results_1"; break;
		case EnumCharaType.Type_B:
			st += "Results_2"; break;
		case EnumCharaType.Type_C:
			st += "Results_3"; break;
		case EnumCharaType.Type_D:
			st += "Results_4"; break;
		case EnumCharaType.Type_E:
			st += "Results_5"; break;
		case EnumCharaType.Type_F:
			st += "Results_6"; break;
		case EnumCharaType.TopScene:
			string st_Path="Title_1";
			// If any saved result flag is true, the top scene uses Title_2; unset keys count as
			// false.
			for (int i=1; i <= PrefsDataName.Max_ResultData; i++) {
				if(PreviewLabs.PlayerPrefs.GetBool(PrefsDataName._bool_ResultFlg[i-1], false))
				{
					st_Path="Title_2";
					break;
				}
			}
			st += st_Path;
			break;
		case EnumCharaType.Nolmal_1:
			st += "Nolmal_1"; break;
		case EnumCharaType.Nolmal_2:
			st += "Nolmal_2"; break;
		case EnumCharaType.Nolmal_3:
			st += "Nolmal_3"; break;
		case EnumCharaType.Nolmal_4:
			st += "Nolmal_4"; break;
		case EnumCharaType.Nolmal_5:
			st += "Nolmal_5"; break;
		case EnumCharaType.Nolmal_6:
			st += "Nolmal_6"; break;
		case EnumCharaType.Nolmal_7:
			st += "Nolmal_7"; break;
		}
		return st;
	}

	private EnumCharaType Random_CharaChange()
	{
		EnumCharaType ReturnType;

		// The integer overload excludes the upper bound, so this yields 1 to 7, and each value
		// maps to one Nolmal type.
		int type = Random.Range(1, MaxAnimeType+1);
		switch (type)
		{
		case 1:
			ReturnType=EnumCharaType.Nolmal_1;
			break;
		case 2:
			ReturnType=EnumCharaType.Nolmal_2;
			break;
		case 3:
			ReturnType=EnumCharaType.Nolmal_3;
			break;
		case 4:
			ReturnType=EnumCharaType.Nolmal_4;
			break;
		case 5:
			ReturnType=EnumCharaType.Nolmal_5;
			break;
		case 6:
			ReturnType=EnumCharaType.Nolmal_6;
			break;
		case 7:
			ReturnType=EnumCharaType.Nolmal_7;
			break;
		default:
			ReturnType=EnumCharaType.Nolmal_1;
			break;
		}

		return ReturnType;
	}
	#endregion
	/// <summary>
	/// Enum sprite type.
	/// </summary>
	protected enum EnumSpriteType
	{
		tk2d,	//tk2d.
		NGUI,	//NGUI.
	}
}
