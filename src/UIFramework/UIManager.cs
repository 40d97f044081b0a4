using UnityEngine;

namespace UIFramework
{
    /// <summary>
    /// The UIBaseManager the game runs. It sits on the "UI Root" object, whose transform becomes the
    /// root of the panel layers, and is made and started on first use. The root is kept across scene
    /// loads: the game destroys its panels itself before it changes scene (AccountSuccess,
    /// CompelLogout, EnterBossCity, a battle's end), while a change of city keeps the city's panels,
    /// which refresh on Map_Change.
    /// </summary>
    public class UIManager : UIBaseManager
    {
        private static UIManager instance;

        public static UIManager Instance
        {
            get
            {
                // Unity's == also sees a manager destroyed with its scene, so a new one is made.
                if (instance == null)
                {
                    GameObject root = GameObject.Find(UIRootName);
                    if (root == null)
                        root = new GameObject(UIRootName);
                    DontDestroyOnLoad(root);
                    instance = root.ReuseOrAdd<UIManager>();
                    instance.OnCreateManager();
                    instance.InitPanelManager();
                }
                return instance;
            }
        }
    }
}
