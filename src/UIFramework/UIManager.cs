using UnityEngine;

namespace UIFramework
{
    /// <summary>
    /// The UIBaseManager the game runs. It sits on the "UI Root" object, whose transform becomes the
    /// root of the panel layers, and is made and started on first use. The root is kept across scene
    /// loads, as the game opens the panels of a new map in the frame that asks for the map (PvP,
    /// country battle) and clears the old ones itself (DestoryAllPanel), while a change of city
    /// keeps the city's panels, which refresh on Map_Change.
    /// </summary>
    public class UIManager : UIBaseManager
    {
        private static UIManager instance;

        public static UIManager Instance
        {
            get
            {
                // Unity's == also sees a manager that has been destroyed, so a new one is made.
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
