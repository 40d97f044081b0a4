/*
 * Computes which big-map cells fall within one screen around a given cell, keeping only cells
 * whose map config is open, and builds city icon and name keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPrincipalityUtil
{
    public static int LineLengh = 40;
    /// <summary>
    /// 以中心点为基础得到一屏范围的一个Group
    /// </summary>
    /// <param name="center">中心点</param>
    public static List<int> GetGroup(int center)
    {
        int width = EngineRule.GameWidth / 100 + 1;
        int heigth = EngineRule.GameHeight / 100 + 1;
        List<int> needDrag = new List<int>();

        // A cell index is row * LineLengh + column, and the window spans the screen size in
        // 100-unit cells plus one. For example, with a 1280 by 720 screen and center 85 (row 2,
        // column 5), width is 13 and height 8. needX is 5 - 7, which is negative, so columns 0 to
        // 12 are used, and needY is 2 - 4, also negative, so rows 0 to 7 are used.
        int needX = center % LineLengh - Mathf.CeilToInt(width / 2f);
        int needWidth;
        if (needX < 0)
        {
            needX = 0;
            needWidth = width;
        }
        else
        {
            needWidth = center % LineLengh + Mathf.CeilToInt(width / 2f);
            // Near the right edge the window is pulled back: center 38 gives needWidth 45, which
            // is clamped to 40 with needX 40 - 1 - 13 = 26, so columns 26 to 39 are used.
            if (needWidth >= LineLengh)
            {
                needWidth = LineLengh;
                needX = LineLengh - 1 - width;
            }

        }

        int needY = center / LineLengh - Mathf.CeilToInt(heigth / 2f);
        int needHeigth;
        if (needY < 0)
        {
            needY = 0;
            needHeigth = heigth;
        }
        else
        {
            needHeigth = center / LineLengh + Mathf.CeilToInt(heigth / 2f);
            if (needHeigth > LineLengh)
            {
                needHeigth = LineLengh;
                needY = LineLengh - 1 - heigth;
            }
        }

        int cfg;
        for (int dragY = needY; dragY < needHeigth; dragY++)
        {
            for (int dragX = needX; dragX < needWidth; dragX++)
            {
                cfg = dragY * LineLengh + dragX;
                if (CountryMapCfgHelper.instance.GetCfg(cfg).IsOpen)
                {
                    needDrag.Add(cfg);
                }
            }
        }

        return needDrag;
    }


    public static string GetCityIcon(int cityType, int countryId)
    {
        return string.Format("CityIcon_{0}_{1}", cityType, countryId);
    }

    internal static string GetCityName(int cityId)
    {
        return Language.text("ui_country_cityName", cityId);
    }
}
