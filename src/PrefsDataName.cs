/*
 * Holds the number of result slots and the preference keys for each slot's saved flag and score;
 * both arrays are indexed 0 to 5 for slots 1 to 6.
 */
using UnityEngine;

public class PrefsDataName{


    public const int Max_ResultData = 6;

    public static string[] _bool_ResultFlg = new string[Max_ResultData]
    {
        "ResultFlg01",
        "ResultFlg02",
        "ResultFlg03",
        "ResultFlg04",
        "ResultFlg05",
        "ResultFlg06"
    };


    public static string[] _int_ResultValue = new string[Max_ResultData]
    {
        "ResultValue01",
        "ResultValue02",
        "ResultValue03",
        "ResultValue04",
        "ResultValue05",
        "ResultValue06"
    };

}
