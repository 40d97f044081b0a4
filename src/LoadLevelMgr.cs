/*
 * Loads a scene asynchronously behind the Loading panel. LoadLevelAsync tears down panels and
 * asset bundles and starts the load, and Update, which must be called each frame, posts progress
 * and finishes the load.
 */
using UnityEngine;

public class LoadLevelMgr : PureSingleton<LoadLevelMgr>
{
    public void LoadLevelAsync(string name, Handler eventFinishLevel)
    {
        Debug.Log("Load Level Async " + name);
        // A request made while a load is in progress is ignored, and so is its handler.
        if (_loadLevelOperation != null) return;
        OnLoadLevelFinished = eventFinishLevel;

        UIFramework.UIManager.Instance.DestoryAllPanel(true);
        PureSingleton<AssetBundleLoad>.instance.UnloadAllAssetBundle();
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Loading);
        _loadLevelOperation = UnityEngine.Application.LoadLevelAsync(name);// 开始异步读取
    }
    Handler OnLoadLevelFinished;
    AsyncOperation _loadLevelOperation;
    public void Update()
    {
        if (_loadLevelOperation != null)//异步读取场景。
        {
            if (!_loadLevelOperation.isDone)
            {
                // A progress of 0.45 shows as the ui_map_loading text followed by 45%.
                string str = Language.text("ui_map_loading") + (int)( _loadLevelOperation.progress * 100) + "%";
                MessageCenter.PostMessage(EMessage.Loading_Map_Set_Value, _loadLevelOperation.progress, str);	//读取进度
            }
            else
            {
                _loadLevelOperation = null;
                Resources.UnloadUnusedAssets();//只清除无用资源
                System.GC.Collect();//回收内存

                if (OnLoadLevelFinished != null)
                {
                    // One-shot: the handler is dropped before it runs.
                    Handler finished = OnLoadLevelFinished;
                    OnLoadLevelFinished = null;
                    finished();
                }
                // The Loading panel is hidden through a TimerManager DoOnce with a delay of 2000,
                // after the handler has already run.
                TimerBaseManager<TimerManager>.instance.DoOnce(2000, () => { MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Loading); });
            }
        }
    }
}
