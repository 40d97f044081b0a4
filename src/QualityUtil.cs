/*
 * Maps quality levels 0 to 7 to fixed display colours, with white for any other value, and renders
 * a colour as a concatenated red, green and blue string.
 */
using UnityEngine;


public class QualityUtil
{
	public QualityUtil ()
	{

	}

    //获取颜色16进制数
    public static string quality_color_string(int quality)
    {
        Color color = quality_color(quality);
        // Each channel is scaled to 0–255, truncated and passed through ColorUtil.intToX. Alpha is
        // left out.
        return ColorUtil.intToX((int)(color.r * 255)) + ColorUtil.intToX((int)(color.g * 255)) + ColorUtil.intToX((int)(color.b * 255));
    }
	
    //获取颜色
	public static Color quality_color(int quality)
	{
		switch (quality) {
		case 0: return (Color)new Vector4(1f,1f,1f,1f);
		case 1: return (Color)new Vector4(0.21568628f,0.9882353f,0f,1f);
		case 2: return (Color)new Vector4(0.09019608f,0.54901963f,1f,1f);
		case 3: return (Color)new Vector4(1f,0.4f,0.09411765f,1f);
		case 4: return (Color)new Vector4(0.8980392f,0.2f,1f,1f);
		case 5: return (Color)new Vector4(0.40784314f,0.16470589f,0.9529412f,1f);
		case 6: return (Color)new Vector4(0.99607843f,0f,0f,1f);
        case 7: return (Color)new Vector4(0.8784314f, 0.5921569f, 0.22745098f, 1f);
		default: return (Color)new Vector4(1f,1f,1f,1f);
		}
	}
}
