/** Auto Generate from xml Don't modify. **/

public class RandomActivityCfg: ICfg
{
	public int id;
	public int dropID;
	public string _des1;
	public string _des2;
	public int orderId;

	public string GetKey()
	{
		return id.ToString();
	}

	/// <summary>
	/// Both descriptions are localized on each read; the raw keys stay in _des1 and _des2.
	/// </summary>
	public string des1 { get { return Language.text(_des1); } }
	public string des2 { get { return Language.text(_des2); } }

	public void Init()
	{
	}
}
