/// <summary>
/// Shows an error tip keyed by the code's number, or looks up text by its name.
/// </summary>
public class NetResultCode
{
    public static void TipResult(EResultCode code)
    {
        UIDialog.JustShowText("Error_" + (int)code);
    }

    public static string GetCodeText(EResultCode code)
    {
        return Language.text(code.ToString());
    }
}
