using UnityEngine;
using MyLibrary;

/// <summary>
/// Animation_Data  Will set continue.
/// </summary>
public class Animation_Manager : Animation_DataLibrary
{
	#region Field
	private static Animation_Manager myInstance ;
	
	[SerializeField]
	private EnumCharaType DebugCType;
	//Animation Data 
	public AnimationDataClass[] AmData;

	[HideInInspector]
	public bool PlaySE_Flg =true;
	#endregion
	
	#region Unity_Method Event
	private void Awake()
	{
		// Every entry is replaced with a fresh object, so the array length from the inspector sets
		// the slot count.
		for (int i=0; i<AmData.Length; i++) {
			AmData[i] = new AnimationDataClass ();
		}
	}
	#endregion

	#region Property
	/// <summary>
	/// Gets the instance.
	/// </summary>
	public static Animation_Manager Instance {
		get {
			// The scene is searched only while no instance is cached, or after the cached one has
			// been destroyed.
			if (myInstance == null) {
				myInstance = FindObjectOfType (typeof(Animation_Manager)) as Animation_Manager;
			} 
			return myInstance;
		}
	}

	#endregion

	#region Method

	private void Start()
	{
	}

	private void OnDestroy()
	{
		for (int i=0; i<AmData.Length; i++) {
			Stop_Animation(i);
		}
	}

	/// <summary>
	/// m_CharaNo is a zero-based slot index. Clearing the reference makes a second call on an empty
	/// slot do nothing.
	/// </summary>
	public void Stop_Animation(int m_CharaNo)
	{
		if(null!=AmData[m_CharaNo].goCharaAnimation)
		{
			AmData[m_CharaNo].Am.Stop();			
			Destroy(AmData[m_CharaNo].goCharaAnimation);
			AmData[m_CharaNo].goCharaAnimation=null;
		}
	}
	
	/// <summary>
	/// Changes the chara stand.
	/// </summary>
	/// <param name="CharaType">Chara type.</param>
	/// <param name="m_CharaNo">Index .</param>
	/// <param name="m_EventNo">Event no.</param>
	public void ChangeCharaStand(EnumCharaType CharaType , int m_CharaNo, int m_EventNo =0 )
	{	
		string path = string.Empty;

		//Character Position
		Vector3 vec3 =Vector3.zero;

		//Set Index
		m_CharaNo = (0>= m_CharaNo) ? 0 : m_CharaNo-1;
		
		//Set Value
		AmData[m_CharaNo].CharaNo = m_CharaNo;

		//Load Data
		path = Load_CharaData ( CharaType, m_CharaNo+1 );

		// Slots past 2 spawn at the local origin.
		switch (m_CharaNo)
		{
		case 0: //左列のキャラ
			vec3 = new Vector3 (110, -175, 0);
			break;
		case 1://真ん中列のキャラ
			vec3 = new Vector3 (320, 0, 0);
			break;
		case 2://右列のキャラ
			vec3 = new Vector3 (374, 0, 0);
			break;
		default:
			break;
		}
		
		//Only in play mode
		if(Application.isPlaying)
		{
			//Stop Animation
			Stop_Animation(m_CharaNo);
			//Will Load Image Data
			Load_CharaData (ref AmData[m_CharaNo], path, vec3);
		}
	}
	#endregion
	
	#region PrivateMethod
	
	/// <summary>
	/// Loads the chara data.
	/// </summary>
	/// <param name="m_AmData">M_ am data.</param>
	/// <param name="m_RoadPath">Resource path.</param>
	/// <param name="m_vec3">M_vec3.</param>
	protected void Load_CharaData(ref AnimationDataClass m_AmData , string m_RoadPath, Vector3 m_vec3)
	{
		if(string.Empty != m_RoadPath) {
				m_AmData.goCharaAnimation = MyMethod._ObjectInstanceStartRetrun(m_RoadPath, transform, Vector3.one, m_vec3);
				m_AmData.Am = m_AmData.goCharaAnimation.GetComponent<Animation>();
		}
		// This runs even when nothing was spawned, freeing assets left by the destroyed portrait.
		Resources.UnloadUnusedAssets ();
	}
	#endregion
}
