/*
 * Holds the random discount activity record from the server as a singleton. The public getter
 * creates an empty record when none is stored, so readers never get null. Storing new data posts
 * Get_DisActRam_Data.
 */
using UnityEngine;

public class UIDiscountActivityDataMgr : PureSingleton<UIDiscountActivityDataMgr>, IDispose
{
	private UIFirstTopupNetVo.RandomActivityInfoSvo _randomActivityItem{ get; set; }
    public UIFirstTopupNetVo.RandomActivityInfoSvo randomActivityItem {
		get {
			if (_randomActivityItem == null) 
			{
				_randomActivityItem = new UIFirstTopupNetVo.RandomActivityInfoSvo();
			}
			return _randomActivityItem;
		}
		private set{ _randomActivityItem = value;
		}
	}
    public void SetRandomData(UIFirstTopupNetVo.RandomActivityInfoSvo data)
    {
        randomActivityItem = data;
        MessageCenter.PostMessage(EMessage.Get_DisActRam_Data);
    }
    public void Dispose()
    {
		// After Dispose, the next read of randomActivityItem returns a fresh empty record.
		randomActivityItem = null;
    }
}
