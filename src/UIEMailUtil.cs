/*
 * Formats a mail's dates with the localized ui_mail_date pattern. A nonzero endTime adds the end
 * date, joined as "send-end".
 */
using UnityEngine;

/// <summary>
/// 邮件----显示发件日期
/// </summary>
public  class UIEMailUtil
{
	public static string GetSendingTime(long sendTime,long endTime)
	{
        // An endTime of 0 means no end date, so only the send date is shown.
        if (endTime == 0)
        {
            return TimerUtils.ToDateTime(sendTime).ToString(Language.text("ui_mail_date"));
        }
        else
        {
            return string.Format("{0}-{1}", TimerUtils.ToDateTime(sendTime).ToString(Language.text("ui_mail_date")), TimerUtils.ToDateTime(endTime).ToString(Language.text("ui_mail_date")));
        }
	}
}
