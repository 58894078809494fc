using UnityEngine;

using MyLibrary_CSVLoad;
using MyLibrary.Struct_DataBox;

public class CSVReader : MonoBehaviour
{

	#region member

	/// <summary>
	/// Rows per question block.
	/// </summary>
	private const int TextLineCount = 5;								//読み込み時の２次元配列の 基準数 [X] ｘ [５] ｘ [２]

	//CSV-------------------------------------------

	/// <summary>
	/// 読み込み対象
	/// </summary>
	[SerializeField]
	private TextAsset CSV_Question;

	/// <summary>
	/// 結果
	/// </summary>
	[SerializeField]
	private TextAsset CSV_Results;

	/// <summary>
	/// 名簿
	/// </summary>
	[SerializeField]
	private TextAsset CSV_NameList;

	#endregion

	/// <summary>
	/// Loading happens once per app run because the flag is a static on GameManager; later scenes
	/// reuse the stored arrays.
	/// </summary>
	public void Awake()
	{
		//Check　CSVLoad
		//１回だけ実行される様にする為の FlgCheck
		if (GameManager.CSVLoadFlg != true)
		{
			//##########################################################
			//CSVファイルの読み込み

			CSVLoad();
			Debug.Log(this.GetType().FullName + ": Load Text");



			//##########################################################
		}
		else
		{
			Debug.Log(this.GetType().FullName + ": Text Already loaded");
		}
	}

	//=====================================================
	//CSVファイルの読み込み処理
	private void CSVLoad()
	{
		//##########################################################
		//CSVファイルの読み込み
		string[,] TextS = MyCSVLoad.CSVLoad(CSV_Question, false);														//読み込みファイルの詳細を返す処理

		string[,] TextResults = MyCSVLoad.CSVLoad(CSV_Results, false);

		string[,] TextNames = MyCSVLoad.CSVLoad(CSV_NameList, false);

		//##########################################################

		GameManager.LoadText = QuestionTextSet(TextS);
		// Results and name list are stored as read, with no reshaping.
		GameManager.LoadResultsText = TextResults;
		GameManager.LoadNameListText = TextNames;

		//Flg On
		GameManager.CSVLoadFlg = true;
	}


	//読み込んだテキストを設問ワードの配列用に整理して取得
	//QUESOTION : 2次元配列
	private string[,,] QuestionTextSet(string[,] TextS)
	{
		//事前にサイズを取得
		string[,,] SetText = new string[TextS.GetLength(0) / TextLineCount, TextLineCount, 2];

		//Arrya 添え字
		int intLoadTextCountIndex = 0;

		//y Question
		for (int X = 0; X < SetText.GetLength(0); X++)
		{
			//i チェック項目（ 設問本文 , 結果 , 補足 , 予備 , x=0 , x=1 ）
			for (int Y = 0; Y < SetText.GetLength(1); Y++)
			{
				//x 分類
				for (int Z = 0; Z < 2; Z++)
				{

					// Only the first two CSV columns are read. With 12 rows the result holds 2
					// questions, rows 0-4 and 5-9, and rows 10 and 11 are dropped by the integer
					// division.
					SetText[X, Y, Z] = TextS[intLoadTextCountIndex, Z];
				}
				intLoadTextCountIndex += 1;
			}
		}

		return SetText;
	}
}
