/*
 * Holds the static names ARControl compares with recognized names: four character names, twelve
 * screen markers and four power markers. The fields are static and not readonly, so any code can
 * reassign them at run time.
 */
using UnityEngine;

//管理AR扫描时的游戏对象命名，方面分辨处理
public class ARKeyComment : MonoBehaviour {
	
	
	//角色名称
	public static string GREEN="TorviTia_Cubetopia_060315_PG6-5-02";
	/// <summary>
	/// String Equals is ordinal and case-sensitive, so each name must match exactly.
	/// </summary>
	public static string BLUE="TorviTia_Cubetopia_060315_PG6-5-03";
	public static string MARLIN="TorviTia_Cubetopia_060315_PG6-5-04";
	public static string BANDA="TorviTia_Cubetopia_060315_PG6-5-05";
	
	//AR标签
	public static string key_1="Screen1";			//第一组桥边mark
	public static string key_2="Screen2";
	public static string key_3="Screen3";
	public static string key_4="Screen4";
	public static string key_5="Screen5";
	public static string key_6="Screen6";
	public static string key_7="Screen7";
	public static string key_8="Screen8";
	public static string key_9="Screen9";
	public static string key_10="Screen10";
	public static string key_11="Screen11";
	public static string key_12="Screen12";
	
	//核弹标记
	public static string POWER_PIG="Power1";
	public static string POWER_YELLOW="Powe3";
	public static string POWER_GREEN="Power2";
	public static string POWER_DOG="Power4";
}
