/*
 * Draws the world boss health bar as ten stacked layers. The logic class hooks WorldBossHpChange
 * to UpdateBossHp. While the panel is shown it polls the boss HP on a repeating timer; the reply
 * goes through the data manager, which posts that message, and hiding the panel stops the poll.
 * Max HP is read once at binding from the data manager's boss info, so that info must already be
 * loaded.
 */
using UIFramework;
using UnityEngine;

public class UIBossBloodLogic:UIBaseLogic<UIBossBloodPanel>
{
	protected override void InitPanel()
	{
		panel.AddObserver=()=> {
			MessageCenter.AddMessage<int>(EMessage.WorldBossHpChange,panel.UpdateBossHp);
		}
		;
		panel.RemoveObserver=()=> {
			MessageCenter.RemoveMessage<int>(EMessage.WorldBossHpChange,panel.UpdateBossHp);
		}
		;
	}
}
public class UIBossBloodPanel : UIBasePanel
{
	/// <summary>
	/// RGB triples indexed by the number of emptied layers. Layer runs from 0 to 10 and the lower
	/// bar reads row layer + 1, so 12 rows keep both lookups in range.
	/// </summary>
	private int[][] colors = new[]
	{
		new []{245,49,76},
		new[]{255,141,13},
		new[]{230,234,62},
		new[]{191,157,88}, 
		new[]{62,93,234},
		new[]{2,205,6},
		new[]{0,232,178},
		new[]{245,49,218},
		new[]{162,62,234},
		new[]{160,160,160},
		new[]{53,41,28},
		new[]{53,41,28},
	};
	private UITexture bossIcon;
	private UISprite HpUpLayer;
	private UISprite HpDownLayer;
	private UIEffectLabel CurHp;
	private UILabel MapHp;
	private UILabel LayerNum;
	private int maxHp;
	protected override void OnBindPanelElements()
	{
		bossIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "BossBlood/BossIcon/Texture");
		HpUpLayer=transform.Find("BossBlood/BossBlood/HpUpLayer").GetComponent<UISprite>();
		HpDownLayer=transform.Find("BossBlood/BossBlood/HpDownLayer").GetComponent<UISprite>();
		CurHp=transform.Find("BossBlood/BossBlood/CurHp").GetComponent<UIEffectLabel>();
		MapHp=transform.Find("BossBlood/BossBlood/MapHp").GetComponent<UILabel>();
		LayerNum=transform.Find("BossBlood/BossBlood/LayerNum").GetComponent<UILabel>();
		CurHp.value= maxHp= PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.maxBossHp;
		MapHp.text = " / "+maxHp;
		
	}

	public void UpdateBossHp(int curHp)
	{
		// Returns early if an HP message arrives before the panel's elements are bound.
		if (CurHp == null)
			return;
		curHp=Mathf.Min(curHp,maxHp);
		CurHp.value = curHp;
		// With maxHp 1000 and curHp 350: 3.5 rounds up to 4, so layer is 6 and the label reads
		// "x4". The remainder of 50 in a 100-point layer gives fillAmount 0.5, drawn in colour row
		// 6 over row 7. At exactly 400 the remainder is 0, so the top layer is drawn full instead
		// of empty.
		int  layer= 10 - (int) Mathf.Ceil((float) curHp  / maxHp * 10);
		LayerNum.text = "x" + (10-layer);
		float num=(curHp % (maxHp / 10f)) / (maxHp/ 10f);
		HpUpLayer.fillAmount = num > 0 ? num : 1;
		HpUpLayer.color =  ColorUtil.GetColor(colors[layer][0],colors[layer][1],colors[layer][2]);
		HpDownLayer.color = ColorUtil.GetColor(colors[layer+1][0],colors[layer+1][1],colors[layer+1][2]);
	}

	protected override void OnShowPanel()
	{
		// Polling keeps running until OnHidePanel removes this same handler.
		TimerBaseManager<TimerManager>.instance.DoLoop(500,UIWorldBossRequest.RequesrBossHP);
		UpdateBossHp(PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.bossHP);
		UpdateBossIcon();
	}

	private void UpdateBossIcon()
	{
		int monster = BaseCfgHelper<WorldBossCfgHelper,WorldBossCfg>.instance.GetCfg(PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.currBossId).monsterId;
		string icon=BaseCfgHelper<MonsterCfgHelper,MonsterCfg>.instance.GetCfg(monster).icon;
		bossIcon.mainTexture = AssetMgr.LoadIcon(icon);
	}

	protected override void OnHidePanel()
	{
		TimerBaseManager<TimerManager>.instance.RemoveHandler(UIWorldBossRequest.RequesrBossHP);
	}
}
