/** This is an automatically generated class by Luban. Please do not modify it. **/

public class LanguageCfg : ICfg
{
    public string id;
    public string simplified_chinese;
    public string traditional_chinese;
    public string english;
    public string japanese;
    public string Korean;
    public string French;
    public string Spanish;
    public string Portuguese;
    public string Russian;
    public string Arabic;
    public string German;

    public string GetKey()
    {
        return id;
    }

    public void Init()
    {
    }

}
