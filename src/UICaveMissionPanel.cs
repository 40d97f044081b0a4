/*
 * Drives a cave mission panel, a chat system and bag item helpers. The cave panel lays monster and
 * chest markers along a progress track. A one-second repeating timer then works out the elapsed
 * fraction from server time, slides the hero group along the track, hides monsters it has passed
 * and opens chests it has passed. Chat replies are parsed into UIChatDataMgr, which keeps the
 * sorted history and the current filtered list and posts Chat_Add, so UIChatLogic can append to
 * UIChatListView when the channel matches. Outgoing chat passes an empty-input check and
 * UIChatUtil.CheckSend before UIChatRequest sends it and shows the waiting indicator, which
 * UiChatReception hides again.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UIFramework;
using UnityEngine;

public class UICaveMissionPanel:UIBasePanel
{
    /// <summary>
    /// Task config, read again from UICaveBattleDatMgr on each show; TimeChange uses its duration
    /// in minutes and its marker positions.
    /// </summary>
    CaveTaskCfg caveTask;
    UILabel timeLabe;
    /// <summary>
    /// Absolute end time in milliseconds: battle start plus the duration converted from minutes.
    /// time holds the milliseconds remaining until then, measured against server time.
    /// </summary>
    public long times;
    public long time;
    /// <summary>
    /// Elapsed fraction of the task, set in TimeChange; a marker counts as passed once its position
    /// is at or below this value.
    /// </summary>
    public float curr;
    GameObject enemyPrefab;
    GameObject chestPrefab;
    /// <summary>
    /// Local positions of the two track ends. distance is their x gap and turns a track fraction
    /// into a local x offset.
    /// </summary>
    private Vector3 start;
    private Vector3 end;
    private float distance;
    List<CardRole> cardList = new List<CardRole>();
    List<UIMonsterItem> enemyList = new List<UIMonsterItem>();
    List<UIChestItem> chestList = new List<UIChestItem>();
    float duration = 0.3f;
    /// <summary>
    /// Same Anchor object that heroGrid lives on; moving it carries every hero card along together.
    /// </summary>
    GameObject heroMove;
    UIGrid heroGrid;
    GameObject EnemyGrid;
    GameObject ChestGrid;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.MainCity;
    }

    protected override void OnBindPanelElements()
    {
        // distance is computed once here, so moving the Start or End objects later does not change
        // where markers are placed.
        timeLabe = GameObjectUtil.FindChildComponent<UILabel>(transform,"jindu/TimeLabel");
        start = transform.Find("jindu/Start").localPosition;
        end = transform.Find("jindu/End").localPosition;
        distance = end.x - start.x;
        heroGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "jindu/HeroGrid/Anchor");
        EnemyGrid = GameObjectUtil.FindChildGO(transform, "jindu/EnemyGrid");
        ChestGrid = GameObjectUtil.FindChildGO(transform, "jindu/ChestGrid");
        heroMove = GameObjectUtil.FindChildGO(transform, "jindu/HeroGrid/Anchor");
    }

    protected override void OnShowPanel()
    {
        // Markers are rebuilt on each show because the task can differ between showings.
        caveTask = PureSingleton<UICaveBattleDatMgr>.instance.caveTask;
        int quantity = caveTask.MonsterID.Count;
        // Items are pooled and reused between showings. Extra pooled items from a longer earlier
        // task are hidden here.
        for (int i = 0; i < quantity; i++)
        {
            if (i>=enemyList.Count)
            {
                enemyList.Add(GetMonsterItem(EnemyGrid));
            }
            // Monster positions are track fractions. Dividing by EnemyGrid's x scale makes the
            // marker land at distance*pos once the parent scale applies. Example: distance 800,
            // pos 0.25 and scale 2 give local x 100, drawn at 200.
            enemyList[i].go.transform.localPosition = new Vector3(distance * caveTask.MonsterPos[i]/EnemyGrid.transform.localScale.x, 0);
            MonsterCfg cfg = BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(caveTask.MonsterID[i]);
            enemyList[i].UpdateItem(cfg);
            enemyList[i].SetActive(true);
        }
        for (int i = quantity; i < enemyList.Count; i++)
        {
            enemyList[i].SetActive(false);
        }
        quantity = caveTask.TreaseBoxID.Count;
        for (int i = 0; i < quantity; i++)
        {
            if (i >= chestList.Count)
            {
                chestList.Add(GetChestItem(ChestGrid));
            }
            // Chest x is the track fraction times distance, e.g. 0.5 on an 800 track gives 400.
            chestList[i].go.transform.localPosition = new Vector3(distance * caveTask.TreaseBoxPos[i], 0);
            // A fresh wrapper around the same object resets isOpen to false, so Change can open
            // this chest again during this showing.
            chestList[i] = new UIChestItem(chestList[i].go);
            chestList[i].go.SetActive(true);
            // Closed icon shown and open icon hidden: the state that Change switches away from.
            chestList[i].icon.SetActive(true);
            chestList[i].openIcon.SetActive(false);
        }
        for (int i = quantity; i < chestList.Count; i++)
        {
            chestList[i].go.SetActive(false);
        }
        // Hero cards are rebuilt first, then TimeChange runs once right away so the position and
        // percentage are correct before the first tick.
        CreatCard();
        TimeChange();
        // Repeats TimeChange every 1000 ms until TimeChange, Hide or OnDestroy removes the
        // handler.
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(TimeChange), true);
    }

    public void RemoveCard(int id)
    {
        // Matches on the card id inside the wrapped card item, drops the match from cardList and
        // destroys its object.
        CardRole card= cardList.Find(a => { return a.Card.card.cardId == id; });
        cardList.Remove(card);
        GameObject.Destroy(card.Card.go);
    }
    public void RemoveMonster(int id)
    {
        // Looks up the marker by monster config id. When no marker carries that id, it logs the id
        // and returns without changing anything.
        UIMonsterItem card = enemyList.Find(a => { return a.data.id == id; });
        if (card==null)
        {
            OutLog.Log("Monster ID" + id);
            return;
        }
        card.SetActive(false);
    }
    public UICardItem CreatCardItem()
    {
        return CardItemUtil.GetCardItem(heroGrid.gameObject);
    }

    /// <summary>
    /// Destroys every existing hero card object before rebuilding, so repeated shows do not stack
    /// duplicates.
    /// </summary>
    public void CreatCard()
    {
        for (int i = 0; i < cardList.Count; i++)
        {
            GameObject.Destroy(cardList[i].Card.go);
        }
        cardList.Clear();
        // While UITaskDataMgr reports waiting, no cards are built. Otherwise one card is built for
        // each id in the battle's ourarmy list.
        if (!UITaskDataMgr.instance.isWaiting)
        {
            for (int i = 0; i < PureSingleton<UICaveBattleDatMgr>.instance.caveBattleVo.ourarmy.Count; i++)
            {
                CreateCardRole(PureSingleton<UICardDataMgr>.instance.GetCardOnly(PureSingleton<UICaveBattleDatMgr>.instance.caveBattleVo.ourarmy[i]));
            }
        }        
    }
    public void CreateCardRole(CardVo card)
    {
        CardRole cardRole = new CardRole(CreatCardItem());
        cardRole.Card.UpdateItem(card);
        cardList.Add(cardRole);
        // Set on each added card so the UIGrid lays the new card out with the others.
        heroGrid.repositionNow = true;
    }
    /// <summary>
    /// Moves the whole hero anchor to curr along the track. With no hero cards it leaves the anchor
    /// in place. If the anchor object is gone, the timer is stopped instead.
    /// </summary>
    public void CardMove()
    {
        if (cardList.Count==0)
        {
            return;
        }
        if (heroMove.gameObject == null)
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(TimeChange));
            return;
        }
        heroMove.transform.localPosition = new Vector3(distance * curr, 0);
    }
    /// <summary>
    /// Example: a duration of 10 minutes is 600000 ms. With 150000 ms remaining, curr is
    /// (600000-150000)/600000 = 0.75 and the label shows 75%.
    /// </summary>
    public void TimeChange()
    {
        times = caveTask.duration * 60*1000 + PureSingleton<UICaveBattleDatMgr>.instance.caveBattleVo.battleStartTime;
        time = times- TimerManager.serviceTime;
        // Once the end time is reached the timer stops, and the last percentage and marker states
        // stay as they were.
        if (times == 0||time<=0)
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(TimeChange));
            return;
        }
        curr= (float)(caveTask.duration*60 * 1000- time) / (caveTask.duration * 60 * 1000);
        CardMove();
        // The int cast truncates, so 0.999 shows as 99%.
        timeLabe.text = ((int)(curr * 100)).ToString()+"%";
        // Bounded by both lengths so the loop stays in range whether the task has fewer entries
        // than the pooled markers or the other way round.
        int monsterCount = Mathf.Min(enemyList.Count, PureSingleton<UICaveBattleDatMgr>.instance.caveTask.MonsterPos.Count);
        for (int i = 0; i < monsterCount; i++)//怪物状态变化
        {
            // Monsters are only hidden here, never shown again; OnShowPanel reactivates them on
            // the next show.
            if (curr >= PureSingleton<UICaveBattleDatMgr>.instance.caveTask.MonsterPos[i])
            {
                enemyList[i].go.SetActive(false);
            }
        }
        for (int i = 0, count = Mathf.Min(chestList.Count, PureSingleton<UICaveBattleDatMgr>.instance.caveTask.TreaseBoxPos.Count); i < count; i++)
        {
            if (curr >= PureSingleton<UICaveBattleDatMgr>.instance.caveTask.TreaseBoxPos[i])
            {
                // Change is one-way, so calling it on every tick after the chest is passed opens
                // it only once.
                chestList[i].Change();
            }
        }//宝箱状态变化
    }
    /// <summary>
    /// Loads the enemy prefab on first use and keeps it on the panel. Each call adds a new child
    /// instance under parent; a null parent gives null.
    /// </summary>
    public UIMonsterItem GetMonsterItem(GameObject parent)
    {
        if (parent == null)
        {
            return null;
        }
        if (enemyPrefab == null)
        {
            enemyPrefab = AssetMgr.LoadUIPrefab("UI_Card/PART_Enemy");
        }
        GameObject obj = GameObjectUtil.AddChild(parent, enemyPrefab);
        return new UIMonsterItem(obj);
    }
    /// <summary>
    /// Same pattern as GetMonsterItem, using the chest prefab.
    /// </summary>
    public UIChestItem GetChestItem(GameObject parent)
    {
        if (parent == null)
        {
            return null;
        }
        if (chestPrefab == null)
        {
            chestPrefab = AssetMgr.LoadUIPrefab("UI_Card/PART_Chest");
        }
        GameObject obj = GameObjectUtil.AddChild(parent, chestPrefab);
        return new UIChestItem(obj);
    }
    /// <summary>
    /// Stops the progress timer when hidden, so TimeChange no longer updates the panel.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(TimeChange));
    }

    /// <summary>
    /// Also removes the timer when the object is destroyed without going through Hide.
    /// </summary>
    private void OnDestroy()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(TimeChange));
    }
}
/// <summary>
/// Wraps a chest marker that has closed and open child icons. isOpen makes Change one-way for each
/// wrapper.
/// </summary>
public class UIChestItem:IDispose
{
    internal GameObject go;
    public GameObject icon;
    public GameObject openIcon;
    bool isOpen=false;
    public UIChestItem(GameObject go)
    {
        this.go = go;
        icon = go.FindChild("ChestClose");
        openIcon = go.FindChild("ChestOpen");
    }
    public void Change()
    {
        if (!isOpen)
        {
            isOpen = true;
            icon.SetActive(false);
            openIcon.SetActive(true);
        }
    }

    public void Dispose()
    {
    }
}
/// <summary>
/// Wraps a monster marker. data holds the config whose id RemoveMonster matches against.
/// </summary>
public class UIMonsterItem:IDispose
{
    public UITexture icon;
    internal GameObject go;
    internal MonsterCfg data;
    public UIMonsterItem(GameObject go)
    {
        this.go = go;
        icon = GameObjectUtil.FindChildComponent<UITexture>(go.transform, "Texture");
    }
    public void UpdateItem(MonsterCfg item)
    {
        data = item;
        // The icon is loaded from the config's icon field each time the item is updated.
        icon.mainTexture = AssetMgr.LoadIcon(item.icon);
    }
    
    public void SetActive(bool active)
    {
        go.SetActive(active);
    }

    public void Dispose()
    {
        data = null;
    }
}
/// <summary>
/// 副本VO
/// </summary>
public class CaveBattleNetVo 
{
    #region C--Send
    public class OnAttackCVo
    {
        public int attackId;
        public int groupId;
        public int monsterIndex;
    }
    public class OnGetBoxCVo
    {
        public int boxIndex;
    }
    /// <summary>
    /// Start request: the task id plus the long ids of the cards sent into battle.
    /// </summary>
    public class ToBattleCaveCVo
    {
        public int taskId;
        public List<long> onBatteList = new List<long>();
    }
    #endregion

    #region S--Back

    public class ToBattleCaveSVo:CommonResult
    {
        public int taskId;
        public long finishTime;
    }

    public class PushCardDeadSVo
    {
        public int cardId;
    }
    /// <summary>
    /// Battle-start push carrying the start time, task, position, our card ids as longs and enemy
    /// ids as ints.
    /// </summary>
    public class PushInitCaveBattleSVo 
    {
        public long battleStartTime;
        public int taskId;
        public int positionId;
        public List<long> ourarmy = new List<long>();
        public List<int> enemy = new List<int>();
    }
    public class PushMonsterDeadSVo
    {
        public int monsterId;
    }
    public class PushBattleResult
    {
        public int taskId;
        public bool isWin;
    }
    #endregion
}

/// <summary>
/// Wires the chat panel's send and observer hooks. OnAddChat is registered only when the panel
/// invokes AddObserver.
/// </summary>
public class UIChatLogic : UIBaseLogic<UIChatPanel>
{
    protected override void InitPanel()
    {
        // Empty input shows a dialog. A failed rate check returns without a dialog here, because
        // CheckSend shows its own. Otherwise the text goes to the current channel and the input is
        // cleared without waiting for the reply.
        panel.OnSend = g =>
        {
            if (string.IsNullOrEmpty(panel.Input.value))
            {
                UIDialog.Show("ui_chat_ValueIsEmpty");
                return;
            }
            if (!UIChatUtil.CheckSend(TimerUtils.GetServerTime()))
            {
                return;
            }
            UIChatRequest.SendChat(panel.nowChanne, panel.Input.value);
            panel.Input.value = string.Empty;
        };
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Chat_Add, new Handler<UIChatSVo>(OnAddChat));
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Chat_Add, new Handler<UIChatSVo>(OnAddChat));
        };
    }

    /// <summary>
    /// A live message for the panel's current channel is marked read and appended to the list.
    /// System messages also refresh the banner, whatever the channel.
    /// </summary>
    void OnAddChat(UIChatSVo chat)
    {
        if (chat.channel == panel.nowChanne)
        {
            chat.isRead = true;
            panel.chatListView.AddChat(chat);
        }
        if (chat.channel == ChannelType.System)
        {
            panel.UpdateSystemChat();
        }
    }
}

/// <summary>
/// Dispatches chat replies by command id. The waiting indicator is hidden on every reply unless the
/// game's init requests are still running.
/// </summary>
public class UiChatReception : NetBaseReception<UiChatReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }
        switch ((UIChatCmd)mCmd)
        {
            case UIChatCmd.Chat:
                // A single new message goes through AddData, which stores it and broadcasts
                // Chat_Add.
                UIChatSVo add = json.ToObject<UIChatSVo>();
                PureSingleton<UIChatDataMgr>.instance.AddData(add);
                break;
            case UIChatCmd.GET_CHAT_LIST:
                // The full list replaces the stored history, then Chat_Open is posted.
                GetChatListSVo chatInit = json.ToObject<GetChatListSVo>();
                PureSingleton<UIChatDataMgr>.instance.SetData(chatInit.chatList);
                MessageCenter.PostMessage(EMessage.Chat_Open);
                break;
        }
    }
}

public class UIChatRequest
{
    /// <summary>
    /// Requests the chat history; the reply reaches UiChatReception as GET_CHAT_LIST.
    /// </summary>
    public static void GetChatList()
    {
        GameSocket.SendMessage(ENetModule.CHAT, (int)UIChatCmd.GET_CHAT_LIST);
    }
    /// <summary>
    /// Text message: expressionId is fixed at 0 and playerName defaults to empty.
    /// </summary>
    public static void SendChat(ChannelType channel, string content, string playerName = "")
    {
        UIChatCVo cvo = new UIChatCVo();
        cvo.channel = (int)channel;
        cvo.content = content;
        cvo.expressionId = 0;
        cvo.targetPlayerName = playerName;
        GameSocket.SendMessage(ENetModule.CHAT, (int)UIChatCmd.Chat, cvo);
        UIWaiting.Show();
    }

    /// <summary>
    /// Expression message: same command as text, with empty content and the expression id set.
    /// </summary>
    public static void SendExpression(ChannelType channel, int ExpressionID,string playerName = "")
    {
        UIChatCVo cvo = new UIChatCVo();
        cvo.channel = (int)channel;
        cvo.content = string.Empty;
        cvo.expressionId = ExpressionID;
        cvo.targetPlayerName = playerName;
        GameSocket.SendMessage(ENetModule.CHAT, (int)UIChatCmd.Chat, cvo);
        UIWaiting.Show();
    }
}

public class UIChatDataMgr : PureSingleton<UIChatDataMgr>, IDispose
{

    /// <summary>
    /// Cleared each time the chat panel is shown.
    /// </summary>
    public bool guildNewMessage = false;
    public UIChatDataMgr()
    {
        // Registers itself with DisposeDataMgr as soon as it is constructed.
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }
    /// <summary>
    /// Full history sorted by send time. It is null until SetData runs, and AddData drops messages
    /// while it is null.
    /// </summary>
    public List<UIChatSVo> AllChatData { get; private set; }

    /// <summary>
    /// The last filtered list handed out by GetChatByType. AddData appends matching live messages
    /// to this same list object, which is the one UIChatListView keeps, so AddChat sees the new
    /// count.
    /// </summary>
    public List<UIChatSVo> shownChat { get; private set; }

    /// <summary>
    /// Filter from the last GetChatByType call; IsShown reads it when deciding on live messages.
    /// </summary>
    UIChannelType shownType;

    public void SetData(List<UIChatSVo> data)
    {
        // Messages with equal send times compare as equal and may keep any relative order. Entries
        // with an empty time sort as DateTime's default value, ahead of all others.
        data.Sort((a,b) => { return a.SendTime.CompareTo(b.SendTime); });
        // Messages sent before the player's recorded leave-game time count as read; later ones
        // stay unread.
        data.ForEach(a => { a.isRead = a.SendTime < TimerUtils.ToDateTime(PlayerData.playerVo.leaveGameTime); });
        AllChatData = data;
        if (AllChatData == null)
        {
            AllChatData = new List<UIChatSVo>();
        }
    }

    public void AddData(UIChatSVo chatInfo)
    {
        if (AllChatData == null)
        {
            return;
        }
        AllChatData.Add(chatInfo);
        // shownChat is set only by GetChatByType. Until then, live messages go only into
        // AllChatData.
        if (shownChat != null && IsShown(chatInfo))
        {
            shownChat.Add(chatInfo);
        }
        // Posted even when the message falls outside the shown filter; OnAddChat decides what the
        // open panel does with it.
        MessageCenter.PostMessage(EMessage.Chat_Add, chatInfo);
    }

    /// <summary>
    /// The World view also takes System messages, the Country view only Country messages, and All
    /// or any other type accepts everything.
    /// </summary>
    private bool IsShown(UIChatSVo chat)
    {
        switch (shownType)
        {
            case UIChannelType.World:
                return chat.channel == ChannelType.World || chat.channel == ChannelType.System;
            case UIChannelType.Country:
                return chat.channel == ChannelType.Country;
            default:
                return true;
        }
    }

    /// <summary>
    /// Each call sets the filter used for later live messages and returns a new list, a copy in the
    /// All case, so AddData's appends never touch a list the caller did not receive.
    /// </summary>
    public List<UIChatSVo> GetChatByType(UIChannelType type)
    {
        shownType = type;
        switch (type)
        {
            case UIChannelType.All:
            default:
                List<UIChatSVo> all=new List<UIChatSVo>(AllChatData);
                shownChat = all;
                return all;
            case UIChannelType.World:
                // World and Country both filter through IsShown, which reads the shownType set
                // just above.
                List<UIChatSVo> allList = AllChatData.FindAll(IsShown);
                shownChat = allList;
                return allList;
            case UIChannelType.Country:
                List<UIChatSVo> countryList = AllChatData.FindAll(IsShown);
                shownChat = countryList;
                return countryList;
        }
    }

    public List<UIChatSVo> GetSystemChat()
    {
        // Returns a new list on each call. Its last entry is the newest because SetData sorts by
        // time and AddData appends.
        return AllChatData.FindAll(a => { return a.channel == ChannelType.System; });
    }

    public void Dispose()
    {
        AllChatData = null;
        shownChat = null;
    }
}

public class UIChatUtil
{
    static List<DateTime> sendTime = new List<DateTime>();
    /// <summary>
    /// Keeps send times from roughly the last five seconds. A send is refused with a dialog only
    /// when five or more times are held and the newest is under 20 seconds old; otherwise times
    /// older than 5 seconds are dropped and now is recorded. Example: five sends within five
    /// seconds, then a sixth within 20 seconds of the fifth, is refused.
    /// </summary>
    public static bool CheckSend(DateTime now)
    {
        if (sendTime.Count >= 5)
        {
            if ((now - sendTime[sendTime.Count - 1]).TotalSeconds<20)
            {
                UIDialog.Show("ui_chat_TooOften");
                return false;
            }
        }
        sendTime.RemoveAll(a => {return(now-a).TotalSeconds>5; });
        sendTime.Add(now);
        return true;
    }
}

/// <summary>
/// One chat row: a name line, a message label and a background sprite whose height follows the
/// message.
/// </summary>
public class UIChatItem
{
    internal GameObject go;
    UISprite BJBJ;
    UILabel PlayName;
    GameObject PlayChatGO;
    UILabel PlayChat;
    ClickFunctionOnURL ClickFuncion;
    /// <summary>
    /// NGUI colour prefixes for system, guild, guild-system and common text.
    /// </summary>
    const string ColorSystem = "[fff10d]";
    const string ColorGuild = "[4977FF]";
    const string ColorGuildSystem = "[02e4ff]";
    const string ColorCommon = "[b5a888]";
    public UIChatItem(GameObject go)
    {
        this.go = go;
        BJBJ = go.transform.Find("BJBJ").GetComponent<UISprite>();
        PlayName = go.transform.Find("PlayName").GetComponent<UILabel>();
        PlayChatGO = go.FindChild("PlayChat");
        PlayChat = PlayChatGO.GetComponent<UILabel>();
        ClickFuncion = PlayChatGO.GetComponent<ClickFunctionOnURL>();
    }

    int ItemHeight
    {
        get { return BJBJ.height; }
        set { BJBJ.height = value; }
    }

    public void UpdateItem(UIChatSVo vo)
    {
        // Clears any click function left over from a message this pooled row showed earlier.
        ClickFuncion.curFun = null;
        // A message with no sender name is shown as a system line, in the guild-system colour on
        // the Union channel.
        if (string.IsNullOrEmpty(vo.name))
		{
            if (vo.channel == ChannelType.Union)
            {
                PlayName.text = ColorGuildSystem + Language.text("ui_chat_system") + " : " + vo.time;
            }
            else
            {
                PlayName.text = ColorSystem + Language.text("ui_chat_system") + " : " + vo.time;
            }
			
		}
		else
		{
			// The player's own messages show the localized self label instead of their name.
			PlayName.text = (vo.channel == ChannelType.Union?ColorGuild:ColorCommon) + Language.text("ui_chat_somebodySay",(vo.name.CompareTo(PlayerData.playerVo.name)==0? Language.text("ui_chat_self"):vo.name), vo.time);
		}
        // Notice messages take their text from the notice config template filled with localized
        // params; other messages show content directly.
        if (vo.noticeId != 0)
        {
            if (vo.channel == ChannelType.Union)
            {
                PlayChat.text = ColorGuildSystem + Language.text(BaseCfgHelper<NoticeCfgHelper, NoticeCfg>.instance.GetContent(vo.noticeId), TextUtil.ParamToLocal(vo.paramString).ToArray());
            }
            else
            {
                PlayChat.text = ColorSystem + Language.text(BaseCfgHelper<NoticeCfgHelper, NoticeCfg>.instance.GetContent(vo.noticeId), TextUtil.ParamToLocal(vo.paramString).ToArray());
            }

            // Background height is 60 plus the label height, e.g. a 48-high label gives a 108-high
            // row.
            ItemHeight = 60 + PlayChat.height;
        }
        else
        {
            PlayChat.text = (vo.channel == ChannelType.Union ? ColorGuild : ColorCommon) + vo.content;
            ItemHeight = 60 + PlayChat.height;
        }
    }
}

/// <summary>
/// Pooled rows under a UITable inside a scroll view. Rows are reused across channel switches, and
/// rows beyond the current list are hidden.
/// </summary>
public class UIChatListView
{
    private UIScrollView view;
    private UITable grid;
    private List<UIChatItem> ChatList=new List<UIChatItem>();
    private GameObject PART_ChatContent;
    private List<UIChatSVo> shownChat;
    public UIChatListView(GameObject go)
    {
        view = go.GetComponent<UIScrollView>();
        grid = go.transform.Find("Grid").GetComponent<UITable>();
    }

    public void UpdateList(List<UIChatSVo> chatList)
    {
        // Keeps this list object so AddChat can read its length as new messages arrive.
        shownChat = chatList;
        if (ChatList.Count<chatList.Count)
        {
            for (int i = ChatList.Count; i <= chatList.Count; i++)
            {
                CreateChatItem(i);
            }
        }
        for (int i = 0; i < ChatList.Count; i++)
        {
            if (i<chatList.Count)
            {
                ChatList[i].go.SetActive(true);
                ChatList[i].UpdateItem(chatList[i]);
            }
            else
            {
                ChatList[i].go.SetActive(false);
            }
        }
        grid.repositionNow = true;
        // Top after one frame, then bottom after two, leaving the view on the newest message.
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, new Handler(() =>
        {
            ScrollViewUtil.ResetPositionToTop(view);
        }));
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(2, new Handler(() =>
        {
            ScrollViewUtil.ResetPositionToBottom(view);
        }));
    }

    private void CreateChatItem(int index)
    {
        if (PART_ChatContent == null)
        {
            PART_ChatContent = AssetMgr.LoadUIPrefab("UI_Main/PART_ChatContent");
        }
        GameObject go=GameObjectUtil.AddChild(grid.gameObject, PART_ChatContent);
        // The index is padded to six digits, e.g. 42 becomes 000042, so alphabetical order of
        // names matches creation order.
        go.name += index.ToString().PadLeft(6, '0');
        ChatList.Add(new UIChatItem(go));
    }

    /// <summary>
    /// Runs after AddData has already appended chat to shownChat, so the last index is the new
    /// message's row. The pool grows by one when it is short.
    /// </summary>
    internal void AddChat(UIChatSVo chat)
    {
        if (ChatList.Count < shownChat.Count)
        {
            CreateChatItem(ChatList.Count);
        }
        ChatList[shownChat.Count-1].go.SetActive(true);
        ChatList[shownChat.Count - 1].UpdateItem(chat);
        grid.repositionNow = true;
    }
}

public class UIChatPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnSend;
    private TweenPosition WithOutBg;
    private bool isHide;
    internal UIGroup ChatGroup;
    UILabel SystemChat;//系统消息
    internal UIChatListView chatListView;
    internal UIInput Input;
    bool fromClick;
    internal ChannelType nowChanne;
	
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        List<GameObject> Chats = new List<GameObject>();
        WithOutBg = GameObjectUtil.FindChildComponent<TweenPosition>(transform, "WithOutBg");
        // Closing is deferred: Hide plays the tween in reverse, and base.Hide plus the Chat_Hide
        // post run when it finishes. After the forward play isHide is false, so nothing happens.
        WithOutBg.AddOnFinished(() =>
        {
            if (isHide)
            {
                base.Hide();
                MessageCenter.PostMessage(EMessage.Chat_Hide);
            }
        });
        Transform chatClass = transform.Find("WithOutBg/ChatClass");
        // Tabs are found by the names Chat_0, Chat_1 and so on up to the child count; OnChatChange
        // casts the index to UIChannelType.
        for (int i = 0; i < chatClass.childCount; i++)
        {
            Chats.Add(chatClass.Find("Chat_" + i).gameObject);
        }
        ChatGroup = new UIGroup(Chats, OnChatChange, OnChatChannelClick);
        SystemChat = transform.Find("WithOutBg/SystemChatPanel/Label").GetComponent<UILabel>();
        chatListView = new UIChatListView(transform.Find("WithOutBg/ChatPanel").gameObject);
        Input = transform.Find("WithOutBg/InputAndBtn/Input").GetComponent<UIInput>();
        // Submitting from the input runs the same OnSend as the send button.
        Input.onSubmit.Add(new EventDelegate(() => { OnSend(this.gameObject); }));
    }
	
    /// <summary>
    /// When countryId is 0, every tab click is refused with a dialog.
    /// </summary>
    bool OnChatChannelClick(int index)
    {
        fromClick = true;
        if (PlayerData.playerVo.countryId == 0)
        {
            UIDialog.Show("ui_chat_notJoinCountry");
            return false;
        }
        return true;
    }
    /// <summary>
    /// All and World both send to the World channel; only Country sends to Country.
    /// </summary>
    void OnChatChange(int index)
    {
        UIChannelType type = (UIChannelType)index;
        switch (type)
        {
            case UIChannelType.All:
            case UIChannelType.World:
            default:
                nowChanne = ChannelType.World;
                break;
            case UIChannelType.Country:
                nowChanne = ChannelType.Country;
                break;
        }
        List<UIChatSVo> chatList = PureSingleton<UIChatDataMgr>.instance.GetChatByType(type);
        chatListView.UpdateList(chatList);
        fromClick = false;
    }
    /// <summary>
    /// Each show plays the slide-in, selects tab 0, refreshes the system banner and clears
    /// guildNewMessage.
    /// </summary>
    protected override void OnShowPanel()
    {
        isHide = false;
        WithOutBg.PlayForward();
        ChatGroup.Change(0);
        UpdateSystemChat();
        PureSingleton<UIChatDataMgr>.instance.guildNewMessage = false;
    }

    internal void UpdateSystemChat()
    {
        List<UIChatSVo> systemChat = PureSingleton<UIChatDataMgr>.instance.GetSystemChat();
        if (systemChat.Count > 0)
        {
            SystemChat.text = systemChat[systemChat.Count - 1].LanguageContent;
        }
        else
        {
            SystemChat.text = Language.text("ui_chat_NotSystemChat");
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("WithOutBg/InputAndBtn/SendBtn").gameObject).onClick = OnSend;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "WithOutBg/ClosedBtn")).onClick = g =>
        {
            Hide();
        };
    }

    /// <summary>
    /// Only starts the reverse tween; the actual hide happens in the tween's finish callback.
    /// </summary>
    public override void Hide()
    {
        isHide = true;
        WithOutBg.PlayReverse();
    }
}

public class UIChatCVo
{
    /// <summary>
    /// Carries ChannelType cast to int.
    /// </summary>
    public int channel;
    public string content;
    public string targetPlayerName;
    public int expressionId;
}

public class GetChatListCVo
{
    public int channel;
}

public class UIChatSVo
{
    public ChannelType channel;
    public int type; // 类型
    public long player_id; // 玩家ID
    public string name; // 玩家名字
    public string nameColor;
    public int vipLevel; // VIP
    public int expressionId; // 表情ID
    public string content;
    public int link_type; // 链接类型
    public string videoId;
    public string link = string.Empty; // 链接
    public bool isRead;
    public string time;
    public long targetPlayerId;
    public string targetPlayerName;
    public List<string> paramString = new List<string>();
    public int noticeId;
    NoticeCfg _notice;

    /// <summary>
    /// Localized notice text with its params filled in; the system banner shows it.
    /// </summary>
    public string LanguageContent
    {
        get
        {
            return Language.text(BaseCfgHelper<NoticeCfgHelper, NoticeCfg>.instance.GetContent(noticeId), TextUtil.ParamToLocal(paramString).ToArray());
        }
    }
    /// <summary>
    /// Loads the notice config by noticeId on first read and caches it after that.
    /// </summary>
    internal NoticeCfg notice
    {
        get
        {
            if (_notice == null)
            {
                _notice = BaseCfgHelper<NoticeCfgHelper, NoticeCfg>.instance.GetCfg(noticeId);
            }
            return _notice;
        }
    }
    /// <summary>
    /// Parsed again from time on each read. Convert.ToDateTime reads the string using the current
    /// culture's date format.
    /// </summary>
    public DateTime SendTime
    {
        get
        {
            if (string.IsNullOrEmpty(time))
            {
                return default(DateTime);
            }
            return Convert.ToDateTime(time);
        }
    }

}

public class GetChatListSVo
{
    public List<UIChatSVo> chatList = new List<UIChatSVo>();
}

public delegate void BagItemClick(UIBagItem item);

/// <summary>
/// Display options for a bag item. The constructor's defaults differ from the field initializers:
/// built through it, hasRedPoint and hasSelected are false.
/// </summary>
public class BagItemNture
{
    public Vector2 offset;
    public BagItemClick itemClick;
    /// <summary>
    /// 红点回调使用 刷新item的时候一起刷新
    /// </summary>
    public UIBagPanel parentPanel;
    public float scale = 1f;
    public bool hasBg = true;
    /// <summary>
    /// 是否显示红点
    /// </summary>
    public bool hasRedPoint = true;
    /// <summary>
    /// 是否可选中
    /// </summary>
    public bool hasSelected = true;
    /// <summary>
    /// 是否显示详细说明
    /// </summary>
    public bool hasDetaisTips = true;
    public BagItemNture(BagItemClick mItemClick = null, float mScale = 1f, bool mHasBg = true, bool mHasRedPoint = false, bool mHasSelected = false, UIBagPanel parent = null, bool mHasDetailsTips = true, Vector2 offset = default(Vector2))
    {
        this.itemClick = mItemClick;
        this.scale = mScale;
        this.hasBg = mHasBg;
        this.hasRedPoint = mHasRedPoint;
        this.hasSelected = mHasSelected;
        this.hasDetaisTips = mHasDetailsTips;
        parentPanel = parent;
    }
}

public class BagItemUtil
{
    private static GameObject itemPrefab;
    private static GameObject moneyItemPrefab;
    /// <summary>
    /// Returns null when either argument is null. The item prefab is loaded once and cached
    /// statically, and each instance is scaled uniformly by itemNture.scale.
    /// </summary>
    public static UIBagItem GetBagItem(GameObject parent,BagItemNture itemNture)
    {
        if (parent == null||itemNture == null)
        {
            return null;
        }
        if (itemPrefab == null)
        {
            itemPrefab = AssetMgr.LoadUIPrefab("UI_Bag/PART_Item");
        }
        var go = GameObjectUtil.AddChild(parent, itemPrefab);
        go.transform.localScale = Vector3.one * itemNture.scale;
        return new UIBagItem(go,itemNture);
    }
    public static UIBagItem GetBagItem(GameObject parent)
    {
        // Uses the default options, so red point and selection are off.
        return GetBagItem(parent, new BagItemNture());
    }
    public static UIMoneyItem GetMoneyItem(GameObject parent)
    {
        return GetMoneyItem(parent,new MoneyItemNture());
    }
    /// <summary>
    /// The money prefab is cached separately from the item prefab, and no scale is applied to the
    /// instance.
    /// </summary>
    public static UIMoneyItem GetMoneyItem(GameObject parent, MoneyItemNture itemNture)
    {
        if (parent == null)
        {
            return null;
        }
        if (moneyItemPrefab == null)
        {
            moneyItemPrefab = AssetMgr.LoadUIPrefab("UI_Bag/PART_MoneyItem");
        }
        var go = GameObjectUtil.AddChild(parent, moneyItemPrefab);
        return new UIMoneyItem(go, itemNture);
    }
}

/// <summary>
/// NGUI colour prefixes for red and green text.
/// </summary>
public class ColorConst
{
    public const string ColorRed = "[ff0000]";
    public const string ColorGreen  = "[00ff00]";
}
