/*
 * Acts as the game's single persistent hub, kept across scene loads. It stores settings and the
 * current save slot in PlayerPrefs as Base64 text of BinaryFormatter bytes. Most game-data
 * mutators edit the in-memory nowData and then call saveGameData at once, so nowData must be
 * created by initGameData or loadGameData before any of them runs. Dialogs are pooled prefabs
 * pushed onto modalDialogList, a stack whose last entry is the visible dialog. UTC time is fetched
 * over NTP on a worker thread, while a coroutine polls until the thread clears udpClient and then
 * hands dateTimeTemp to the caller.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Number of NTP attempts in RequestUTCDateTime. Each receive waits up to 3000 ms, so three
    /// failing attempts take roughly nine seconds before null is reported.
    /// </summary>
    const int RETRY_CNT = 3;

    static GameManager instance;
    public static GameManager Instance
    {
        get
        {
            // The reference is cached only here; Awake does not set it. The first lookup after it
            // is found also clears nowData, so a save slot must be loaded or initialised after
            // that first access.
            if (null == instance)
            {
                //  シーン内に存在するオブジェクトの内、引数で指定した方を返します。
                instance = (GameManager)FindObjectOfType(typeof(GameManager));
                if (null != instance)
                {
                    instance.nowData = null;
                }
                if (null == instance)
                {
                    Debug.Log(" GameManager Instance Error ");
                }
            }
            return instance;
        }

    }

    public static bool IsChina()
    {
        return false;

    }


    /// <summary>
    /// Used as a stack: showDialog pushes, disShowDialog animates the top entry, and
    /// removeDialogList pops it.
    /// </summary>
    public List<ModalDialog> modalDialogList = new List<ModalDialog>();

    /// <summary>
    /// Current save slot in memory. It is null until initGameData or loadGameData runs, and
    /// loadGameData sets it back to null for a slot with no save.
    /// </summary>
    public GameDataModel nowData;
    public bool isStartGame;

    //画面解像度
    int defaultScreenWidth;
    /// <summary>
    /// Captured on the first setDisplayQualitySetting call only. Later scale factors then apply to
    /// the original size instead of compounding on an already reduced one.
    /// </summary>
    int defaultScreenHeight;

    //日時
    Thread dateTimeThread;
    /// <summary>
    /// Written by the worker thread and read by the WaitForRequest coroutine once udpClient turns
    /// null. It stays null if every attempt fails.
    /// </summary>
    DateTime? dateTimeTemp;
    /// <summary>
    /// Also serves as the completion signal: the worker thread closes it and sets it to null when
    /// done, and WaitForRequest waits for that.
    /// </summary>
    UdpClient udpClient;
    //NTPサーバー
    public string ntpServer = "ntp.jst.mfeed.ad.jp";

    void Awake()
    {
        // Tagを使用してGameManagerの重複チェック　ブート画面は別Tagとする事
        GameObject[] TagObjs = GameObject.FindGameObjectsWithTag("GameManager");
        // A second tagged object, such as a copy brought in by a scene reload, destroys itself so
        // only the first survives.
        if (TagObjs.Length > 1)
        {
            Destroy(this.gameObject);
        }
        else
        {
            //  シーンが変更されてもオブジェクトを破棄しない。
            DontDestroyOnLoad(this.gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    //-------------------------------------------
    //  シリアライザ
    //-------------------------------------------
    public byte[] toByteArray<T>(T serializableObject)
    {
        // Serialises the full object graph into memory. T and everything it references must be
        // marked serializable, or Serialize throws.
        MemoryStream ms = new MemoryStream();
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(ms, serializableObject);
        return ms.ToArray();
    }
    public T toObject<T>(byte[] serializedData)
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream(serializedData);
        // The cast throws if the stored bytes hold a different type than T.
        return (T)bf.Deserialize(ms);
    }


    bool dataSave<T>(string prefKey, T serializableObject)
    {

        // Serialisation runs outside the try block, so serializer errors propagate. Only the
        // PlayerPrefs write is guarded. No caller in this class checks the returned flag.
        string str = System.Convert.ToBase64String(toByteArray(serializableObject));
        try
        {
            PlayerPrefs.SetString(prefKey, str);
        }
        catch (PlayerPrefsException)
        {
            return false;
        }
        return true;
    }

    T dataLoad<T>(string prefKey)
    {

        if (!PlayerPrefs.HasKey(prefKey))
        {
            // A missing key yields false for bool, 0 for int and null for GameDataModel. That is
            // why the parameterless setters seed explicit defaults first.
            return default(T);
        }

        return toObject<T>(System.Convert.FromBase64String(PlayerPrefs.GetString(prefKey)));
    }

    //--------------------------------------------
    // 環境設定
    //--------------------------------------------

    //音量設定
    public bool SoundSetting()
    {
        // Returns false when the key has never been written. Call setSoundSetting() first to seed
        // the default of true.
        return dataLoad<bool>("SoundSetting");
    }
    public void setSoundSetting()
    {
        if (!PlayerPrefs.HasKey("SoundSetting"))
        {
            setSoundSetting(true);
            return;
        }
        // The key exists, so the stored value is re-saved and the mute state is reapplied to
        // SoundManager.
        setSoundSetting(dataLoad<bool>("SoundSetting"));
    }
    public void setSoundSetting(bool value)
    {
        dataSave<bool>("SoundSetting", value);
        // Every setter flushes to disk at once instead of waiting for application exit.
        PlayerPrefs.Save();
        if (value)
        {
            SoundManager.Instance.bgm.mute = false;
            SoundManager.Instance.se.mute = false;
        }
        else
        {
            SoundManager.Instance.bgm.mute = true;
            SoundManager.Instance.se.mute = true;
        }

    }


    //GPGSのサインアウトした場合
    public bool GPGSSignOutFlag(){
        // Unset flags read as false.
        return dataLoad<bool>("GPGSSignOutFlag");
    }
    public void setGPGSSignOutFlag(bool value)
    {
        dataSave<bool>("GPGSSignOutFlag", value);
        PlayerPrefs.Save();
    }

    //GPGSのサインインフラグ
    public bool GPGSSignInFlag(){
        return dataLoad<bool>("GPGSSignInFlag");
    }
    public void setGPGSSignInFlag(bool value)
    {
        dataSave<bool>("GPGSSignInFlag", value);
        PlayerPrefs.Save();
    }


    //画質設定
    public int DisplayQualitySetting()
    {
        return dataLoad<int>("DisplayQualitySetting");
    }
    public void setDisplayQualitySetting()
    {
        // Seeds quality 0, full resolution, when no choice is stored yet. Otherwise the stored
        // level is reapplied.
        if (!PlayerPrefs.HasKey("DisplayQualitySetting"))
        {
            setDisplayQualitySetting(0);
            return;
        }
        setDisplayQualitySetting(dataLoad<int>("DisplayQualitySetting"));
    }
    public void setDisplayQualitySetting(int value)
    {
        dataSave<int>("DisplayQualitySetting", value);
        PlayerPrefs.Save();

        // Zero means not captured yet. The first call records the current screen size as the
        // baseline.
        if (defaultScreenWidth == 0)
        {
            defaultScreenWidth = Screen.width;
            defaultScreenHeight = Screen.height;
        }

        float quality = 1f;
        int screenWidth = defaultScreenWidth;
        int screenHeight = defaultScreenHeight;

        //0：高品質、1：普通、2：低品質、3：超低品質
        switch (value)
        {
            case 0:
                quality = 1f;
                break;
            case 1:
                quality = 0.8f;
                break;
            case 2:
                quality = 0.6f;
                break;
            case 3:
                quality = 0.4f;
                break;

            // Unknown levels keep quality 1f and fall back to full resolution.
            default:

                break;
        }
        // Worked example: a 1920x1080 baseline at level 1 gives 1920*0.8 = 1536 and 1080*0.8 =
        // 864. Casting to int truncates any fraction.
        screenWidth = (int)(screenWidth * quality);
        screenHeight = (int)(screenHeight * quality);

        // Always switches to fullscreen. The fourth argument is the preferred refresh rate.
        Screen.SetResolution(screenWidth, screenHeight, true, 15);

    }


    public bool isJapanese()
    {
        // Language codes are 0 Japanese, 1 English and 2 Chinese. A missing key is seeded from the
        // device language before reading.
        if (!PlayerPrefs.HasKey("LanguageSetting"))
        {
            setLanguageSetting();
        }
        int language = dataLoad<int>("LanguageSetting");


        if (language == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool isEnglish()
    {
        if (!PlayerPrefs.HasKey("LanguageSetting"))
        {
            setLanguageSetting();
        }
        int language = dataLoad<int>("LanguageSetting");


        if (language == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool isChinese()
    {
        if (!PlayerPrefs.HasKey("LanguageSetting"))
        {
            setLanguageSetting();
        }
        int language = dataLoad<int>("LanguageSetting");


        if (language == 2)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    //言語設定
    public int LanguageSetting()
    {
        if (!PlayerPrefs.HasKey("LanguageSetting"))
        {
            setLanguageSetting();
        }

        // The value is guaranteed to be 0, 1 or 2 only when it was seeded here.
        // setLanguageSetting(int) stores any value unchecked.
        return dataLoad<int>("LanguageSetting");
    }
    public void setLanguageSetting()
    {
        if (!PlayerPrefs.HasKey("LanguageSetting"))
        {
            // All three Chinese system-language variants map to 2. Every language other than
            // Japanese or Chinese falls back to English, 1.
            if(Application.systemLanguage == SystemLanguage.Japanese ){
                setLanguageSetting(0);
            }else if(Application.systemLanguage == SystemLanguage.Chinese
                || Application.systemLanguage == SystemLanguage.ChineseSimplified
                || Application.systemLanguage == SystemLanguage.ChineseTraditional){

                setLanguageSetting(2);
            }else{
                setLanguageSetting(1);
            }
            return;
        }
        // The key exists, so the stored value is simply written back unchanged.
        setLanguageSetting(dataLoad<int>("LanguageSetting"));
    }
    public void setLanguageSetting(int value)
    {
        dataSave<int>("LanguageSetting", value);
        PlayerPrefs.Save();
    }

    //--------------------------------------------
    // ゲームデータ
    //--------------------------------------------

    //初期設定
    public void initGameData(int id)
    {

        // nowData must be replaced before addItem runs, because addItem reads and saves through
        // nowData.
        nowData = new GameDataModel(id);


        //アイテム追加
        addItem(1, 1);
        // Each addItem call already saves, so the slot is written once per starter item and once
        // more below.
        addItem(2, 1);
        addItem(3, 1);


        //追加したら必ず保存
        saveGameData();

    }

    //データ削除
    public void deleteGameData(int id)
    {
        // Keys are "SaveData" plus the slot id, for example "SaveData2" for slot 2.
        PlayerPrefs.DeleteKey("SaveData" + id);
        PlayerPrefs.Save();

        // Deleting resets the slot: initGameData writes a fresh starter save under the same key,
        // so the key exists again afterwards.
        initGameData(id);
    }

    public void saveGameData()
    {
        // Requires nowData to be non-null. It saves under the slot id stored inside the model.
        saveGameData(nowData.id, nowData);
    }

    //データ保存
    public void saveGameData(int id, GameDataModel gameData)
    {

        if(gameData == null){
            // A null model resets the slot to starter data. initGameData has set nowData to a
            // fresh model by the time its own save runs.
            deleteGameData(id);

        }else{
            dataSave<GameDataModel>("SaveData" + id, gameData);
        }

        PlayerPrefs.Save();

    }


    //データ読込
    public GameDataModel loadGameData(int id)
    {

        //データがない場合
        if (!PlayerPrefs.HasKey("SaveData" + id))
        {
            // Besides returning null, this discards whatever slot was in memory.
            nowData = null;
        }
        else
        {
            nowData = dataLoad<GameDataModel>("SaveData" + id);
        }

        return nowData;

    }


    //パートナーを設定
    public void setPartner(CharacterModel newPartner)
    {
        //現在のデータを上書きして保存
        nowData.partnerId = newPartner.id;
        // Only the id is stored. loadPartner resolves it through memberDict, so the partner should
        // already be a member.
        saveGameData();
    }

    //お金の増減
    public void addMoney(int money)
    {
        // Worked example: 999990 + 20 = 1000010, which is clamped to 999999. A balance of 5 with
        // -10 becomes 0.
        nowData.money += money;

        //上限を超えず、マイナスにはならないようにする
        if (nowData.money > 999999)
        {
            nowData.money = 999999;
        }
        else if (nowData.money < 0)
        {
            nowData.money = 0;
        }

        saveGameData();
    }

    public void setIsConfirmIAB(bool isConfirmIAB)
    {
        nowData.isConfirmIAB = isConfirmIAB;
        saveGameData();
    }

    //倒すクエスト再設定
    public void refreshKillQuestList(DateTime refreshDate)
    {

        // Any kill quests from the previous list are dropped, not merged.
        nowData.killQuestRefreshDate = refreshDate;
        nowData.killQuestList = new List<KillQuestModel>();


        List<int> monsterListAll = new List<int>();

        DataTable dtDungeon = SQLiteManager.Instance.getDataTable("dungeon");
        DungeonTable table = null;
        // Dungeons are read in table order. The monsters of each dungeon are added before its boss
        // is checked, so the pool holds every cleared dungeon plus the first uncleared one. For
        // example, with A cleared and B not, it holds A's and B's monsters, and C onward is
        // excluded.
        foreach (DataRow rowDungeon in dtDungeon.Rows)
        {
            table = new DungeonTable(rowDungeon);
            //ダンジョンに出現するモンスターを抽出
            monsterListAll.AddRange(table.monsterList);

            //一つでも攻略しとらんダンジョンがあれば、終了
            if (!Instance.existKilledMonster(table.bossId))
            {
                break;
            }
        }

        //倒す敵  0～4
        int monsterId = monsterListAll[UnityEngine.Random.Range(0, monsterListAll.Count)];
        // Remove drops only the first occurrence. A monster listed in two dungeons can therefore
        // still be picked again.
        monsterListAll.Remove(monsterId);
        nowData.killQuestList.Add(new KillQuestModel(0, monsterId));

        monsterId = monsterListAll[UnityEngine.Random.Range(0, monsterListAll.Count)];
        monsterListAll.Remove(monsterId);
        nowData.killQuestList.Add(new KillQuestModel(1, monsterId));

        monsterId = monsterListAll[UnityEngine.Random.Range(0, monsterListAll.Count)];
        monsterListAll.Remove(monsterId);
        nowData.killQuestList.Add(new KillQuestModel(2, monsterId));

        monsterId = monsterListAll[UnityEngine.Random.Range(0, monsterListAll.Count)];
        monsterListAll.Remove(monsterId);
        nowData.killQuestList.Add(new KillQuestModel(3, monsterId));

        // The last pick is not removed because nothing is drawn after it.
        monsterId = monsterListAll[UnityEngine.Random.Range(0, monsterListAll.Count)];
        nowData.killQuestList.Add(new KillQuestModel(4, monsterId));
    
    
        saveGameData();
    
    }
    #region member

    public void setMember(CharacterModel member)
    {
        // Insert-or-replace keyed by character id, so at most one record exists per character.
        if (nowData.memberDict.ContainsKey(member.id))
        {
            nowData.memberDict[member.id] = member;
        }
        else
        {
            nowData.memberDict.Add(member.id, member);
        }
        saveGameData();
    }
    public CharacterModel addMember(int charaId)
    {
        // An owned character is returned as is, with no save and no achievement check.
        CharacterModel member = loadMember(charaId);

        //nullの場合のみレコード作成 Hardごとの新規は無しで
        if (member != null)
        {
            return member;
        }
        member = new CharacterModel(charaId);
        setMember(member);
        // setMember has already saved, so this writes the slot a second time.
        saveGameData();

        //実績関係
        if( ! IsChina() ){
            GooglePlayGames.BasicApi.Achievement achievement = GooglePlayGames.PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_MEMBER_COMPLETE"); //モンスター完全コンプリート
            // Unlocks once the owned-member count reaches the number of rows in the character
            // table. Progress 100 reports completion, and the result callback is ignored.
            if(achievement != null && ! achievement.IsUnlocked && nowData.memberDict.Count >= SQLiteManager.Instance.getDataTable("character").Rows.Count ){
                GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MEMBER_COMPLETE", 100.0f, (bool success) => {});
            }
        }

        return member;
    }

    public CharacterModel loadPartner()
    {
        // Returns null when the stored partner id is not in memberDict.
        return loadMember(nowData.partnerId);
    }

    //Idからメンバーを取得
    public CharacterModel loadMember(int id)
    {

        if (!nowData.memberDict.ContainsKey(id))
        {
            return null;
        }

        return nowData.memberDict[id];
    }

    //  既に所有しているかチェック
    public bool existMember(int charaId)
    {
        return !(null == loadMember(charaId));
    }

    //味方を召喚
    public CharacterModel summon(ItemTable item)
    {
        //召喚される味方を抽出
        CharacterTable chara = SQLiteManager.Instance.getSummonCharacter(item.type);

        //召喚
        CharacterModel member = addMember(chara.id);

        // Every item type except RANDOM_SUMMON costs one unit. addItem clamps that at zero.
        if (item.type != (int)ItemModel.ITEM_TYPE.RANDOM_SUMMON)
        {
            //ランダム募集は無限に呼べる為、アイテム減らさない
            addItem(item.id, -1);
        }

        return member;
    }
    #endregion


    #region item

    //アイテムを増減
    //無い場合に呼ぶと作る為、減らす場合は必ず持っている時にする
    public void addItem(int itemId, int count)
    {
        ItemModel nowItem = loadItem(itemId);
        if (nowItem != null)
        {
            // Worked example: haveCount 1 with count -3 gives -2, which is raised to 0. The clamp
            // applies only to existing entries; a new entry takes count as given.
            nowItem.haveCount += count;

            //消化する場合に足りなくなったらゼロに
            if (nowItem.haveCount < 0)
            {
                nowItem.haveCount = 0;
            }
        }
        else
        {
            nowItem = new ItemModel(itemId, count);
            // setItem saves as well, so a new item is written twice.
            setItem(nowItem);
        }
        saveGameData();

        //実績関係
        if( ! IsChina() ){
            GooglePlayGames.BasicApi.Achievement achievement = GooglePlayGames.PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_ITEM_COMPLETE"); //アイテムMax
            // Compares the number of dict entries, not units held. Entries stay after their count
            // drops to zero, so used-up items still count toward completion.
            if(achievement != null && ! achievement.IsUnlocked && nowData.itemDict.Count >= SQLiteManager.Instance.getDataTable("item").Rows.Count ){
                GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_ITEM_COMPLETE", 100.0f, (bool success) => {});
            }
        }
    }

    public void setItem(ItemModel item)
    {
        if (nowData.itemDict.ContainsKey(item.id))
        {
            nowData.itemDict[item.id] = item;
        }
        else
        {
            nowData.itemDict.Add(item.id, item);
        }
        saveGameData();
    }
    //Idからアイテムデータを取得
    public ItemModel loadItem(int itemId)
    {

        if (!nowData.itemDict.ContainsKey(itemId))
        {
            return null;
        }

        return nowData.itemDict[itemId];
    }

    //所有しているアイテムを取得
    public List<ItemModel> getHaveItemList(ItemModel.ITEM_TYPE itemType)
    {
        return getHaveItemList(new List<ItemModel.ITEM_TYPE>() { itemType });
    }

    public List<ItemModel> getHaveItemList(List<ItemModel.ITEM_TYPE> itemTypeList)
    {

        List<ItemModel> haveItemList = new List<ItemModel>();



        //インベントリにある現在の持ち物から指定種別のアイテム一覧取得
        foreach (ItemModel item in nowData.itemList())
        {

            // Entries with zero units stay in the inventory dict but are skipped here.
            if (item == null || item.haveCount <= 0)
            {
                continue;
            }

            //指定のアイテム種別かチェック
            foreach (ItemModel.ITEM_TYPE itemType in itemTypeList)
            {
                // The enum is compared as an int with the item's table type. The break keeps an
                // item from being added twice when a type repeats in itemTypeList.
                if ((int)itemType == item.getTable().type)
                {
                    haveItemList.Add(item);
                    break;
                }
            }




        }

        return haveItemList;

    }

    //  既に所有しているかチェック
    public bool existCollectItem(int itemId)
    {
        return !(null == loadItem(itemId));
    }
    #endregion


    //倒したモンスターを登録
    public void setKilledMonster(int killedMonsterId)
    {
        // The dict acts as a set: key and value are the same monster id, so registering again
        // changes nothing but still saves.
        if (nowData.killedMonsterIdDict.ContainsKey(killedMonsterId))
        {
            nowData.killedMonsterIdDict[killedMonsterId] = killedMonsterId;
        }
        else
        {
            nowData.killedMonsterIdDict.Add(killedMonsterId, killedMonsterId);
        }
        saveGameData();

        //実績関係
        if( ! IsChina() ){
            GooglePlayGames.BasicApi.Achievement achievement = GooglePlayGames.PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_MONSTER_COMPLETE"); //モンスター完全コンプリート
            // Unlocks once the number of distinct killed monsters reaches the number of rows in
            // the monster table.
            if(achievement != null && ! achievement.IsUnlocked && nowData.killedMonsterIdDict.Count >= SQLiteManager.Instance.getDataTable("monster").Rows.Count ){
                GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MONSTER_COMPLETE", 100.0f, (bool success) => {});
            }
        }

    }
    //以前倒したことがあるかどうか
    public bool existKilledMonster(int killedMonsterId)
    {
        // refreshKillQuestList uses this with dungeon boss ids to decide how far the quest pool
        // reaches.
        return nowData.killedMonsterIdDict.ContainsKey(killedMonsterId);
    }



    /////////////
    //ダンジョン//
    /////////////
    public void setDungeonData(DungeonDataModel dungeonData)
    {
        // Storing null clears any in-progress dungeon from the save.
        nowData.dungeon = dungeonData;
        saveGameData();
    }
    public DungeonDataModel loadDungeonData()
    {


        if (nowData.dungeon != null)
        {
            //不正データならnullで返す
            if (nowData.dungeon.dungeonId <= 0)
            {
                nowData.dungeon = null;
            }
            else
            {
                //再取得
                nowData.dungeon.partner = loadPartner();
            }




        }

        return nowData.dungeon;

    }



    /*
     * Modal Dialog
     *  */
    public ModalDialog createModalDialog(GameObject parentCanvas, GameObject rootObject, GameObject mainContents, string titleStr)
    {
        // The panel is obtained from PrefabManager and released through it elsewhere, so every
        // field is reset below instead of relying on prefab defaults.
        GameObject prefab = PrefabManager.Instance.GetGameObject(Resources.Load("Prefabs/ModalPanel") as GameObject, Vector3.zero, Quaternion.identity);
        prefab.transform.SetParent(parentCanvas.transform);
        RectTransform rectTransform = prefab.transform as RectTransform;

        rectTransform.localScale = new Vector3(1, 1, 1);
        rectTransform.localPosition = new Vector3(0, 0, 0);
        // Zero sizeDelta makes the panel's rect exactly match its anchors inside the parent
        // canvas.
        rectTransform.sizeDelta = new Vector2(0, 0);

        ModalDialog dialog = prefab.GetComponent<ModalDialog>();

        RectTransform mainContentsRectTransform = mainContents.transform as RectTransform;
        mainContentsRectTransform.localPosition = new Vector3(0, 0, 0);
        mainContentsRectTransform.localScale = new Vector3(1, 1, 1);

        mainContentsRectTransform.anchoredPosition = Vector2.zero;

        // Clears close handlers so a panel handed out again does not run callbacks from an earlier
        // use.
        dialog.closeBtnAction = null;
        dialog.closeBtn.onClick.RemoveAllListeners();
        // The passed content becomes the scroll view's content and is centred at scale 1.
        dialog.scrollRect.content = mainContentsRectTransform;
        dialog.mainContentsPanel = mainContents;
        dialog.rootObject = rootObject;
        dialog.titleText.text = titleStr;

        return dialog;

    }

    /*
     * Message Dialog
     * */
    public MessageDialogView createMessageDialog(string message)
    {

        // Unlike showMessageDialog, no release is arranged here. The caller owns returning this
        // object to PrefabManager.
        GameObject prefab = PrefabManager.Instance.GetGameObject(Resources.Load("Prefabs/MessageDialogView") as GameObject, Vector3.zero, Quaternion.identity);
        MessageDialogView messageDialogView = prefab.GetComponent<MessageDialogView>();
        messageDialogView.messageText.SetText(message);

        return messageDialogView;

    }

    //タイトル無し
    public void showMessageDialog(GameObject parentCanvas, GameObject rootObject, string message)
    {
        showMessageDialog(parentCanvas, rootObject, message, null);
    }

    //タイトル付き
    public void showMessageDialog(GameObject parentCanvas, GameObject rootObject, string message, string titleStr)
    {

        //見た目
        GameObject messagePrefab = PrefabManager.Instance.GetGameObject(Resources.Load("Prefabs/MessageDialogView") as GameObject, Vector3.zero, Quaternion.identity);
        MessageDialogView messageDialogView = messagePrefab.GetComponent<MessageDialogView>();
        messageDialogView.messageText.SetText(message);

        ModalDialog dialog = createModalDialog(parentCanvas, rootObject, messagePrefab, titleStr);
        // The message view is released only when the dialog reports it has closed, so it stays
        // alive through the closing animation.
        Instance.showDialog(dialog, () =>
        {
            //  解放
            PrefabManager.Instance.ReleaseGameObject(messagePrefab);
        }
        ); //展開終了時
    }


    public void showRewardDialog(GameObject parentCanvas, GameObject rootObject, string message, Sprite sprite)
    {
        //見た目
        GameObject messagePrefab = PrefabManager.Instance.GetGameObject(Resources.Load("Prefabs/RewardDialogView") as GameObject, Vector3.zero, Quaternion.identity);
        RewardDialogView messageDialogView = messagePrefab.GetComponent<RewardDialogView>();
        messageDialogView.init(message, sprite);

        // The title text is run through LocalizeManager, while message is shown as passed.
        ModalDialog dialog = createModalDialog(parentCanvas, rootObject, messagePrefab, LocalizeManager.Instance.Get("【報酬詳細】"));
        Instance.showDialog(dialog, () =>
        {
            //  解放
            PrefabManager.Instance.ReleaseGameObject(messagePrefab);
        }
        ); //展開終了時
    }



    /*
     * Confirm Dialog
     * */
    public ConfirmDialogView createConfirmDialog(string message, string btnText)
    {

        GameObject prefab = PrefabManager.Instance.GetGameObject(Resources.Load("Prefabs/ConfirmDialogView") as GameObject, Vector3.zero, Quaternion.identity);
        ConfirmDialogView confirmDialogView = prefab.GetComponent<ConfirmDialogView>();
        confirmDialogView.messageText.SetText(message);

        // Single-button layout: the pair is hidden and the single button shown. Its old listeners
        // are cleared, so the caller must add its own onClick.
        confirmDialogView.leftBtn.gameObject.SetActive(false);
        confirmDialogView.rightBtn.gameObject.SetActive(false);
        confirmDialogView.singleBtn.gameObject.SetActive(true);

        confirmDialogView.singleBtn.image.color = new Color(1f, 1f, 1f, 1f);
        confirmDialogView.singleBtn.onClick.RemoveAllListeners();
        confirmDialogView.singleBtnText.text = btnText;
        // Moves the single button to the end of its parent's child order.
        confirmDialogView.singleBtn.transform.SetAsLastSibling();

        return confirmDialogView;

    }

    public ConfirmDialogView createConfirmDialog(string message, string leftBtnText, string rightBtnText)
    {

        GameObject prefab = PrefabManager.Instance.GetGameObject(Resources.Load("Prefabs/ConfirmDialogView") as GameObject, Vector3.zero, Quaternion.identity);
        ConfirmDialogView confirmDialogView = prefab.GetComponent<ConfirmDialogView>();
        confirmDialogView.messageText.SetText(message);

        confirmDialogView.leftBtn.gameObject.SetActive(true);
        confirmDialogView.rightBtn.gameObject.SetActive(true);
        confirmDialogView.singleBtn.gameObject.SetActive(false);

        // Both buttons are reset to opaque white, and their listeners are cleared for the caller
        // to set.
        confirmDialogView.leftBtn.image.color = new Color(1f, 1f, 1f, 1f);
        confirmDialogView.rightBtn.image.color = new Color(1f, 1f, 1f, 1f);
        confirmDialogView.leftBtn.onClick.RemoveAllListeners();
        confirmDialogView.leftBtnText.text = leftBtnText;
        confirmDialogView.rightBtn.onClick.RemoveAllListeners();
        confirmDialogView.rightBtnText.text = rightBtnText;
        // Sends the hidden single button to the front of its parent's child order, ahead of its
        // siblings.
        confirmDialogView.singleBtn.transform.SetAsFirstSibling();

        return confirmDialogView;

    }







    //一覧から削除のみ アニメーションと優先順位は見た目に対して操作していく
    public void removeDialogList()
    {
        if (modalDialogList.Count > 0)
        {
            // Pops the top entry only and does not touch the GameObject. Calling it on an empty
            // list does nothing.
            modalDialogList.RemoveAt(modalDialogList.Count - 1);
        }
    }

    public void showDialog(ModalDialog dialog)
    {
        showDialog(dialog, null);

    }
    public void showDialog(ModalDialog dialog, UnityEngine.Events.UnityAction closedAction)
    {
        //modalDialogListに積む
        modalDialogList.Add(dialog);
        // Overwrites any closedAction already on the dialog, including with null.
        dialog.closedAction = closedAction;
        dialog.show();
    }

    //アニメーションして後で削除
    public void disShowDialog()
    {
        disShowDialog(null);
    }

    public void disShowDialog(UnityEngine.Events.UnityAction closedAction)
    {
        //一番上のアニメーションさせてGameObject削除
        if (modalDialogList.Count > 0)
        {
            if (closedAction != null)
            {
                // A null argument keeps whatever closedAction the dialog already has.
                modalDialogList[modalDialogList.Count - 1].closedAction = closedAction;
            }

            // The entry stays in modalDialogList; removeDialogList is the separate step that pops
            // it.
            modalDialogList[modalDialogList.Count - 1].disShow();
        }
    }

    public void DelayAction(float waitTime, UnityEngine.Events.UnityAction action)
    {
        // Runs on this persistent object, so the delay survives scene changes. It stops if the
        // object is disabled or destroyed.
        StartCoroutine(DelayMethod(waitTime, action));
    }

    private IEnumerator DelayMethod(float waitTime, UnityEngine.Events.UnityAction action)
    {
        yield return new WaitForSeconds(waitTime);

        // Invoked without a null check, so action must be non-null.
        action();
    }

    //インジケータ
    private IEnumerator LoadingIndicator()
    {

        // The small Android style is set before each start. The zero-second wait only yields one
        // step.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);

    }

    public void startLoadingIndicator(){
        StartCoroutine(LoadingIndicator());
    }
    public void stopLoadingIndicator(){
        Handheld.StopActivityIndicator();
    }

    //UDPでNTPサーバーからUTC日時取得
    public void getUTCDateTime(UnityEngine.Events.UnityAction<DateTime?> OnGetUTCDateTime)
    {
        // A request already in flight is torn down, and this call reports null at once instead of
        // starting a second request.
        if (dateTimeThread != null)
        {
            releaseThread();
            if (udpClient != null)
            {
                udpClient.Close();
                udpClient = null;
            }
            OnGetUTCDateTime(null);
            return;
        }
        else if (udpClient != null)
        {
            udpClient.Close();
            udpClient = null;
            OnGetUTCDateTime(null);
            return;
        }

        udpClient = new UdpClient();
        // Both timeouts are in milliseconds and bound each attempt in RequestUTCDateTime.
        udpClient.Client.SendTimeout = 3000;
        udpClient.Client.ReceiveTimeout = 3000;

        dateTimeThread = new Thread(RequestUTCDateTime);
        dateTimeThread.Start();

        // The coroutine polls on the main thread, so the callback runs there and can use Unity
        // objects.
        StartCoroutine(WaitForRequest(OnGetUTCDateTime));
    }
    //スレッド起動(UTC日時取得を要求)
    void RequestUTCDateTime()
    {
        // Cleared first so that, if every attempt fails, WaitForRequest reports null.
        GameManager.Instance.dateTimeTemp = null;

        for (int i = 0; i < RETRY_CNT; i++)
        {
            bool retryFlag = false;
            try
            {
                byte[] udpDateTime = new byte[48];
                // Sets the NTP header's leap, version and mode fields for a client request. The
                // rest of the 48-byte packet stays zero.
                udpDateTime[0] = 0x0B;
                udpClient.Send(udpDateTime, udpDateTime.Length, ntpServer, 123);
                // Accepts a reply from any address. Receive fills remoteEP with the actual sender.
                IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, 123);

                byte[] receivedByte = GameManager.Instance.udpClient.Receive(ref remoteEP);

                // NTP timestamps count seconds from the start of 1900, not from the Unix epoch.
                System.DateTime ntpEpoch = new DateTime(1900, 1, 1);

                //  秒部分取得 [40] - [43]: Transmit Timestamp (seconds)
                double secondPart = System.BitConverter.ToUInt32(new byte[] { receivedByte[43], receivedByte[42], receivedByte[41], receivedByte[40] }, 0);

                //  小数部分取得 [44] - [47]: Transmit Timestamp (fraction)
                double fractionPart = System.BitConverter.ToUInt32(new byte[] { receivedByte[47], receivedByte[46], receivedByte[45], receivedByte[44] }, 0);

                // The 32-bit fraction divided by uint.MaxValue gives the part of a second. For
                // example, 2147483648 adds about 0.5 s.
                GameManager.Instance.dateTimeTemp = ntpEpoch.AddSeconds(secondPart + fractionPart / uint.MaxValue);
            }
            catch (System.Exception ex)
            {
                Debug.Log("getUTCDateTime:" + ex.ToString());

                //  エラーが発生した場合は、リトライを実行。
                retryFlag = true;
            }

            // A successful parse ends the loop. Otherwise the next attempt reuses the same client.
            if (!retryFlag) break;
        }

        // Closing and nulling the client signals WaitForRequest that dateTimeTemp is final.
        if (GameManager.Instance.udpClient != null)
        {
            GameManager.Instance.udpClient.Close();
            GameManager.Instance.udpClient = null;
        }
    }
    //気長に結果を待つ
    IEnumerator WaitForRequest(UnityEngine.Events.UnityAction<DateTime?> OnGetUTCDateTime)
    {
        // Yields every frame until the worker thread clears udpClient.
        while (udpClient != null)
            yield return 0;
        if (OnGetUTCDateTime != null)
            OnGetUTCDateTime(dateTimeTemp);
        // Clears the thread reference so the next getUTCDateTime call is not treated as a request
        // still in flight.
        releaseThread();
    }

    void OnApplicationQuit()
    {
        // Stops any running request and closes the socket when the application exits.
        releaseThread();
        if (udpClient != null)
        {
            udpClient.Close();
        }
    }
    void releaseThread()
    {
        if (dateTimeThread != null)
        {
            dateTimeThread.Abort();
            // Nulled so that getUTCDateTime and WaitForRequest can tell no request is active.
            dateTimeThread = null;
        }
    }

}
