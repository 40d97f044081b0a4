/*
 * Turns numbers and parameter lists into display text for the UI. ParamToLocal resolves
 * "type:value" parameters through config lookups, NumToChinese spells 1 to 20 in Chinese when the
 * setting language is Chinese, and the chapter, section, progress and money helpers build labels
 * from localized text keys and item configs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TextUtil {
	public TextUtil() {
	}

	/// <summary>
	/// Returns a new list of the same length and order: null or empty entries become empty strings,
	/// entries without ':' or with a non-numeric prefix pass through, and a numeric prefix is cast
	/// to EscapeType to choose how the second ':'-separated part is shown. A null list gives null.
	/// </summary>
	internal static List<string> ParamToLocal(List<string>  datas)
	{
		if (datas == null)
			return null;
		List<string>  r = new List<string> ();
		for (int i = 0, len = datas.Count; i < len; i++) 
		{
			string str = datas [i];
			if(string.IsNullOrEmpty(str))
			{
				r.Add(string.Empty);
			}else if(datas[i].Contains(":"))
			{
				var ss = datas[i].Split(':');
				int output;
				if(int.TryParse(ss[0], out output))
				{
					switch ((GameType.EscapeType)output)
					{
						case GameType.EscapeType.WorldBossId:
							// A world boss id resolves to a display name through two lookups: the
							// world boss config, then its monster config.
							var worldBoss = WorldBossCfgHelper.instance.GetCfg(ss[1]);
							var monster = MonsterCfgHelper.instance.GetCfg(worldBoss.monsterId);
							r.Add(monster.Name);
							break;
						case GameType.EscapeType.CountryId:
							var country = CountryCfgHelper.instance.GetCfg(ss[1]);
							r.Add(country.Name);
							break;
						case GameType.EscapeType.ShutdownTime:
							r.Add(ss[1]);
							break;
						case GameType.EscapeType.Damage:
							r.Add(ss[1]);
							break;
						case GameType.EscapeType.BossDamageRank:
							r.Add(ss[1]);
							break;
						default:
							r.Add(ss[1]);
							break;
					}
				}
				else
				{
					r.Add(datas[i]);
				}

				
			}
			else{
				r.Add(datas[i]);
			}
		}

		return r;
	}

	/// <summary>
	/// 数字转中文
	/// </summary>
	/// <returns>The to chinese.</returns>
	/// <param name="num">Number.</param>
	public static string NumToChinese(int num){
		// Outside the two Chinese languages, and for numbers beyond 1 to 20, the result is the
		// plain digits, e.g. 21 gives "21".
		switch(SettingData.setting.langulage){
		case SettingInfo.Langulage.simplified_chinese:
		case SettingInfo.Langulage.traditional_chinese:
			switch(num){
			case 1:
				return "一";
			case 2:
				return "二";
			case 3:
				return "三";
			case 4:
				return "四";
			case 5:
				return "五";
			case 6:
				return "六";
			case 7:
				return "七";
			case 8:
				return "八";
			case 9:
				return "九";
			case 10:
				return "十";
			case 11:
				return "十一";
			case 12:
				return "十二";
			case 13:
				return "十三";
			case 14:
				return "十四";
			case 15:
				return "十五";
			case 16:
				return "十六";
			case 17:
				return "十七";
			case 18:
				return "十八";
			case 19:
				return "十九";
			case 20:
				return "二十";
			}
			break;
		}
		return num.ToString();
	}

	/// <summary>
	/// 数字转章节
	/// </summary>
	/// <param name="num">Number.</param>
	public static string NumToChapter(int num){
		if(num <= 0){
			return string.Empty;
		}
		// Built as prefix text, number, suffix text: 3 gives the ui_dijizhang text, "三" in
		// Chinese, then the ui_chapter text. Zero or negative gives an empty string.
		return string.Format("{0}{1}{2}", Language.text("ui_dijizhang"),NumToChinese(num),Language.text("ui_chapter")); //ui_dijizhang
	}
	
	/// <summary>
	/// 数字转关卡
	/// </summary>
	/// <param name="num">Number.</param>
	public static string NumToSection(int num){
		if(num <= 0){
			return string.Empty;
		}
		// Shares the ui_dijizhang prefix with NumToChapter and differs only in the ui_section
		// suffix.
		return string.Format("{0}{1}{2}", Language.text("ui_dijizhang"),NumToChinese(num),Language.text("ui_section"));
	}
	
	/// <summary>
	/// 获取进度文字
	/// </summary>
	/// <returns>The progress text.</returns>
	/// <param name="current">Current.</param>
	/// <param name="max">Max.</param>
	/// <param name="isRed">If set to <c>true</c> is red.</param>
	public static string GetProgressText(object current, object max, bool isRed = false){
		// The ff0000 colour code is prepended to the same "current/max" text, so (3, 10, true)
		// gives "[ff0000]3/10".
		return isRed ? "[ff0000]"+string.Format("{0}/{1}", current, max) : string.Format("{0}/{1}", current, max);
	}
	/// <summary>
	/// 获取货币名称
	/// </summary>
	public static string GetMoneyName(int moneyType){
		ItemCfg item = ItemCfgHelper.instance.GetCfg(moneyType);
		// moneyType is used directly as the item config id.
		return item.name;
	}
}
