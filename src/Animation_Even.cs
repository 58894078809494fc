using UnityEngine;

public class Animation_Even : MonoBehaviour
{
	#region Field
	public int CharaNo = 1;	//what's character number.
	private int intCount;	//Change Character Image count.

	public Animation_FaceChange Am_FaceChange;	//The Character Face Change class
	[HideInInspector]
	public string St_SwitchFace;	//SwitchFace Type (Now set)
	public string[] RandomFace;	//SwitchFace Type Array
	private int MaxRandomFaceCount ;	//MaxCount
	private int RandamIndex;	//random index
	#endregion

	#region Unity_Method Event
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		// The count is taken once here. Resizing RandomFace later is not seen by
		// FaceChange_Random.
		MaxRandomFaceCount = RandomFace.Length;
	}
	#endregion

	#region Method
	/// <summary>
	/// Changes the face.
	/// </summary>
	public void FaceChange_InitData()
	{
		if(null==Am_FaceChange)
		{
			Am_FaceChange = transform.GetComponent<Animation_FaceChange>();
		}
		Am_FaceChange.SwitchFace(St_SwitchFace);
	}
	
	public void FaceChange_Random()
	{
		// The results scene always shows the face set in St_SwitchFace, never a random one.
		if("SceneResults" == Application.loadedLevelName)
		{
			FaceChange_InitData();

			return;
		}
		
		// With an empty RandomFace array the face is left unchanged.
		if( 1 > MaxRandomFaceCount)
		{
			return ;
		}
		if(null == Am_FaceChange)
		{
			Am_FaceChange = transform.GetComponent<Animation_FaceChange>();
		}

		RandamIndex = Random.Range( 0, MaxRandomFaceCount);
		Am_FaceChange.SwitchFace(RandomFace[RandamIndex]);
	}
	
	private void Start()
	{
	}
	
	/// <summary>
	/// Plays the SE.
	/// </summary>
	/// <param name="SE_Name">SE name.</param>
	public void PlaySE(string SE_Name)
	{
		if (Application.isPlaying &&  Animation_Manager.Instance.PlaySE_Flg) {
			AudioManager.Instance._Play(SE_Name);	
		}
	}

	/// <summary>
	/// キャラクターの画像を入れ替える
	/// </summary>
	public void ChangeAnimation()
	{
		// Portraits are never swapped in the results or top scenes.
		if("SceneResults" == Application.loadedLevelName
		   || "SceneTop" == Application.loadedLevelName)
		{
			return;
		}

		intCount++;
		// Every fourth call resets the counter and puts a random pose in the first column (number
		// 1 maps to slot 0).
		if (intCount >= 4)
		{
			intCount=0;
			Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.RANDOM,1);
		}
	}
	#endregion
}
