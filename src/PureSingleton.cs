/// <summary>
/// Creates one T lazily on first access to instance and returns that same object afterward.
/// </summary>
public abstract class PureSingleton<T> where T : new()
{
    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }

    protected PureSingleton ()
    {
    }
		
}
