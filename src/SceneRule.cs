/// <summary>
/// String constants naming the game's scenes: start, login, four main map scenes, boss and country.
/// </summary>
public class SceneRule
{
    public const string Start = "Start";
    public const string Login = "ReLogin";     
    
    public const string Main1 = "ditu";        
    public const string Main2 = "ditu2";
    public const string Main3 = "ditu3";
    public const string Main4 = "ditu4";

    public const string Boss ="boss";
    public const string Country = "gongguo";
}
