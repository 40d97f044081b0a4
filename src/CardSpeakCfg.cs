/** This is an automatically generated class by Luban. Please do not modify it. **/

public class CardSpeakCfg : ICfg
{
    /// <summary>
    /// One line a card may say when its trigger fires; percent is the chance of saying it.
    /// </summary>
    public int id;
    public CardSpeakType triggerType;
    public int percent;
    public double times;
    public string content;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }

    /// <summary>
    /// The content is a text id, translated on every read.
    /// </summary>
    public string Content { get { return Language.text(content); } }
}
