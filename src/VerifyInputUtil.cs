/// <summary>
/// 输入校验: names, accounts and passwords typed by the player. With showTip a failed check tells
/// the player why.
/// </summary>
public static class VerifyInputUtil
{
    /// <summary>
    /// Not empty, and no spaces or control characters.
    /// </summary>
    public static bool VerifyInput(string input, bool showTip)
    {
        if (string.IsNullOrEmpty(input))
        {
            return Fail(showTip, "ui_input_empty");
        }
        foreach (char c in input)
        {
            if (char.IsWhiteSpace(c) || char.IsControl(c))
            {
                return Fail(showTip, "ui_input_illegal");
            }
        }
        return true;
    }

    /// <summary>
    /// An account and its password: each valid, and as long as WorldRule allows accounts to be.
    /// </summary>
    public static bool VerifyInput(string account, string password, bool showTip)
    {
        return VerifyInput(account, WorldRule.player_account_minLength, WorldRule.player_account_maxLength, showTip)
            && VerifyInput(password, WorldRule.player_account_minLength, WorldRule.player_account_maxLength, showTip);
    }

    public static bool VerifyInput(string input, int minLength, int maxLength, bool showTip)
    {
        return VerifyInput(input, showTip) && VerifyInputLength(input, minLength, maxLength, showTip);
    }

    /// <summary>
    /// From minLength to maxLength characters, spaces at either end not counted.
    /// </summary>
    public static bool VerifyInputLength(string input, int minLength, int maxLength, bool showTip)
    {
        int length = input == null ? 0 : input.Trim().Length;
        if (length < minLength || length > maxLength)
        {
            return Fail(showTip, "ui_input_length", minLength, maxLength);
        }
        return true;
    }

    /// <summary>
    /// Two inputs (a question and its answer...), each of a length in range.
    /// </summary>
    public static bool VerifyInputLength(string first, string second, int minLength, int maxLength, bool showTip)
    {
        return VerifyInputLength(first, minLength, maxLength, showTip) && VerifyInputLength(second, minLength, maxLength, showTip);
    }

    private static bool Fail(bool showTip, string tip, params object[] args)
    {
        if (showTip)
        {
            UIDialog.Show(Language.text(tip, args));
        }
        return false;
    }
}
