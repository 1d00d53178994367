/*
 * Keeps the game's run state in static fields: the current level, checkpoint, global flags,
 * per-level object records and the play clock. It moves between scenes through a loading scene.
 * One GameManager object survives scene loads as the singleton, while each scene's own copy still
 * runs RoomStart in Awake to place the player after a portal or reload the checkpoint. Level
 * changes record the target in LevelToLoadString or LevelToLoadInt and set CurrentLevel to -1
 * until it is read again from the active scene. Save and Load write and read a GameData with
 * BinaryFormatter in the file chosen by SaveSlot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System; 
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
public class GameManager : MonoBehaviour {
    public static bool TestMode = false;
    private static GameManager _instance;
    public static int SaveSlot = 0;
    public static string SurvivalModeSaveName = "SurvivalMode";
    public static bool SurvivalMode = false;
    public static int LevelToLoadInt = 0;
    public static string LevelToLoadString = string.Empty;
    public static float PlayTime = 0;
    public static int CurrentLevel;
    public static bool InBossFight = false;
    public static LevelSaveData[] LevelData;
    public GameObject SaveIndicator;
    public static string TargetRoom;
    public static int TargetDoorIndex;
    public static Vector3 CheckpointLocation;
    public static bool CheckpointActive;
    public static GameData CheckpointData;
    public static int LevelsUnlocked = 0;    
    public static CharacterData PlayerData = new CharacterData();
    public static string SaveFile = "/AndAllWouldCryBeware";
    public static bool[] flags = new bool[4];
    public static bool PortalUsed = false;
    public static bool SwitchingRooms = false;
    public static int StartLevel = 1;
    public static bool InDialogue;
    public static bool InCutscene;
    public static bool InMenu;
    public static bool InShop;
    public static GameObject character;
    /// <summary>
    /// Falls back to searching the scene when no instance is registered, for example after
    /// ResetGame cleared it.
    /// </summary>
    public static GameManager instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<GameManager>();
            }
            return _instance;
        }
    }
    private void OnDisable() {
        Debug.Log("Disabling game manager for some reason");
    }
    /// <summary>
    /// RoomStart runs before the singleton check, so even a copy about to be destroyed places the
    /// player. When LevelData is null, the first GameManager to wake allocates one empty
    /// LevelSaveData per scene in the build settings, indexed by build index, and keeps itself
    /// across loads.
    /// </summary>
    void Awake() {
        RoomStart();
        CurrentLevel = SceneManager.GetActiveScene().buildIndex;
        character = FindObjectOfType<Player>().gameObject;
        if (_instance == null) {
            _instance = this;
            if (LevelData == null) {
                LevelData = new LevelSaveData[SceneManager.sceneCountInBuildSettings];
                for (int i = 0; i < LevelData.Length; i++) LevelData[i] = new LevelSaveData();
            }
            DontDestroyOnLoad(this);
        }
        else if (this != _instance) {
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// Reads the save so that CurrentLevel and the checkpoint come from the file, then reloads that
    /// level; if no save exists, Load leaves CurrentLevel as it was.
    /// </summary>
    public static void ResetLevel() {
        Load();
        CheckpointActive = true;
        GoToLevel(CurrentLevel);
    }
    /// <summary>
    /// After a portal, moves the player onto the matching door's TargetLocation, facing its forward
    /// direction, then reapplies PlayerData and retargets the main camera. Clearing
    /// CheckpointActive here keeps a later scene start from reloading the save. Without a portal,
    /// an active checkpoint triggers Load.
    /// </summary>
    void RoomStart() {
        if (PortalUsed) {
            GameObject[] Doors = GameObject.FindGameObjectsWithTag("Door");
            RoomPortal door = null;
            CurrentLevel = SceneManager.GetActiveScene().buildIndex;
            // The loop stops on the first door whose Index matches; when none matches, door holds
            // the last door examined, and it is null if the scene has no Door-tagged objects.
            foreach (GameObject d in Doors) {
                door = d.GetComponent<RoomPortal>();
                if (door.Index == TargetDoorIndex) break;
            }
            if (door != null) {
                character = FindObjectOfType<Player>().gameObject;
                character.transform.position = door.TargetLocation.transform.position;
                character.transform.LookAt(character.transform.position+door.TargetLocation.transform.forward);
                character.SetActive(true);
                
                PlayerData.Apply(character.GetComponent<Character>());
                Camera.main.SendMessage("SetTarget", character.transform);
                
            }
            PortalUsed = false;
            CheckpointActive = false;
        }
        else if (CheckpointActive) Load();
    }
    /// <summary>
    /// Clearing both makes the next GameManager to wake become the singleton and allocate fresh
    /// LevelData.
    /// </summary>
    public static void ResetGame() {
        _instance = null;
        LevelData = null;
    }
    /// <summary>
    /// Leaves LevelToLoadInt at -1 with the name in LevelToLoadString, loads the LoadingScreen
    /// scene, and sets timeScale back to 1 so a paused game runs again.
    /// </summary>
    public static void GoToLevel(string level) {
        SwitchingRooms = true;
        ResetLevelValues();
        CurrentLevel = -1;
        LevelToLoadString = level;
        LevelToLoadInt = -1;
        InMenu = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScreen");
        Time.timeScale = 1;
    }
    public static void GiveAchievement(string AchievementID) {
        if (SteamManager.Initialized) {
            Steamworks.SteamUserStats.SetAchievement(AchievementID);
        }
    }
    public static void GoToLevel(int level) {
        SwitchingRooms = true;
        CurrentLevel = -1;
        ResetLevelValues();
        LevelToLoadString = string.Empty;
        LevelToLoadInt = level;
        InMenu = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScreen");
        Time.timeScale = 1;
        InMenu = false;
    }
    public static void GoToLevelCheckpoint(int level) {
        CurrentLevel = -1;
        SwitchingRooms = true;
        LevelToLoadString = string.Empty;
        LevelToLoadInt = level;
        InMenu = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScreen");
        Time.timeScale = 1;
    }
    /// <summary>
    /// CurrentLevel is -1 after any GoToLevel call, so the first read afterwards takes the build
    /// index of the active scene.
    /// </summary>
    public static int GetCurrentLevel() {
        if (CurrentLevel == -1) CurrentLevel = SceneManager.GetActiveScene().buildIndex;
        return CurrentLevel;
    }
    public static void ResetLevelValues() {
    }
    #region Data
    /// <summary>
    /// InShop is not counted, so a shop alone does not make this return true.
    /// </summary>
    public static bool Paused() {
        if (InDialogue) return true;
        if (InMenu) return true;
        if (InCutscene) return true;
        return false;
    }
    /// <summary>
    /// Every object-record method works on LevelData[CurrentLevel], so CurrentLevel must be a valid
    /// build index, not -1, when called. A missing record is created on demand with the destroyed
    /// mark set.
    /// </summary>
    public static void SetDestroyed(int ID) {
        ObjectSaveData data = FindData(ID);
        if (data != null) {
            data.Destroyed = true;
        } else {
            ObjectSaveData save = new ObjectSaveData();
            save.ObjectIndex = ID;
            save.Destroyed = true;
            LevelData[CurrentLevel].Objects.Add(save);
        }
    }
    public static bool GetDestroyed(int ID) {
        ObjectSaveData data = FindData(ID);
        if (data != null) {
            return data.Destroyed;
        }
        return false;
    }
    /// <summary>
    /// index must lie in 0 to 4, the size of ObjectSaveData.Flags.
    /// </summary>
    public static void SetFlag(int ID, int index, bool f) {
        ObjectSaveData data = FindData(ID);
        if (data != null) {
            data.Flags[index] = f;
        } else {
            ObjectSaveData save = new ObjectSaveData();
            LevelData[CurrentLevel].Objects.Add(save);
            save.ObjectIndex = ID;
            save.Flags[index] = f;
        }
    }
    /// <summary>
    /// Returns DEFAULT when the object has no record at all, which lets callers tell a never-saved
    /// object from one whose flag was stored as false.
    /// </summary>
    public static FLAGSTATE GetFlag(int ID, int index) {
        ObjectSaveData data = FindData(ID);
        if (data != null) {
            Debug.Log(data.Flags.Length);
            if (data.Flags[index]) return FLAGSTATE.TRUE;
            else return FLAGSTATE.FALSE;
        }
        return FLAGSTATE.DEFAULT;
    } 
    /// <summary>
    /// The enum value is the array index, so Flag0 to Flag3 map onto the four entries of flags.
    /// </summary>
    public static void SetGlobalFlag(GlobalFlag flag, bool b){
        flags[(int)flag] = b;
    }
    public static void ResetGlobalFlags() {
        flags = new bool[4];
    }
    public static bool GetGlobalFlag(GlobalFlag flag) {
        return flags[(int)flag];
    }
    public static ObjectSaveData FindData(int ID) {
        foreach (ObjectSaveData d in LevelData[CurrentLevel].Objects) {
            if (d.ObjectIndex == ID) return d;
        }
        return null;
    }
    
    #endregion
    /// <summary>
    /// The player's current position becomes the checkpoint, and LevelsUnlocked becomes the larger
    /// of its old value and the loaded level index, so 3 and 5 give 5. LevelData and flags are
    /// assigned as the same arrays. After writing, a copy of SaveIndicator, when one is set, is
    /// parented to the first Canvas found.
    /// </summary>
    public static void Save() {
        BinaryFormatter formatter = new BinaryFormatter();
        GameData gd = new GameData();
        FileStream file = File.Create(GetSaveFileName(SaveSlot));
        gd.CheckpointActive = CheckpointActive;
        CheckpointLocation = Player.instance.transform.position;
        gd.CheckpointLocationX = CheckpointLocation.x;
        gd.CheckpointLocationY = CheckpointLocation.y;
        gd.CheckpointLocationZ = CheckpointLocation.z;
        gd.SurvivalMode = SurvivalMode;
        LevelsUnlocked = Mathf.Max(LevelsUnlocked, Application.loadedLevel);
        gd.LevelsUnlocked = LevelsUnlocked;
        gd.LogsFound = TextLogDB.LogFound;
        gd.CurrentLevel = Application.loadedLevel;
        gd.Levels = LevelData;
        gd.PlayTime = PlayTime;
        gd.flags = flags;
        gd.keys = Player.instance.GetComponent<Character>().keys;
        gd.MaxHP = Player.instance.GetComponent<Character>().HP.baseValue;
        gd.CurrentHP = Player.instance.GetComponent<Character>().HP.currentValue;
        gd.PlayerWeapons = Player.instance.GetComponent<WeaponSwitcher>().GetItemIDList();
        formatter.Serialize(file, gd);
        file.Close();
        if (_instance != null && _instance.SaveIndicator != null) {
            GameObject GO  = Instantiate(_instance.SaveIndicator);
            GO.transform.parent = FindObjectOfType<Canvas>().transform;
        }
    }
    /// <summary>
    /// Writes the given GameData unchanged to the current slot's file, without reading any game
    /// state.
    /// </summary>
    public static void SaveGameData(GameData gd) {
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream file = File.Create(GetSaveFileName(SaveSlot));
        formatter.Serialize(file, gd);
        file.Close();
    }
    /// <summary>
    /// SwitchingRooms stays true only until the next frame of the surviving GameManager; PlayTime
    /// uses scaled time, so it stops while timeScale is 0.
    /// </summary>
    private void Update() {
        SwitchingRooms = false;
        PlayTime += Time.deltaTime;
    }
    /// <summary>
    /// Returns false and changes nothing when the slot's file is missing. Otherwise it reads the
    /// file through SaveDataBinder and replaces the checkpoint, level, unlocks, logs, level records
    /// and play time. It also sets CheckpointActive to true and keeps the full GameData in
    /// CheckpointData.
    /// </summary>
    public static bool Load() {
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.Binder = new SaveDataBinder();
        string path = GetSaveFileName(SaveSlot);
            if (File.Exists(path)) {
                using FileStream file = File.Open(path, FileMode.Open);
                GameData gd = (GameData)formatter.Deserialize(file);
                CheckpointActive = true;
                CheckpointLocation = new Vector3(gd.CheckpointLocationX, gd.CheckpointLocationY, gd.CheckpointLocationZ);
                CurrentLevel = gd.CurrentLevel;
                CheckpointData = gd;
                GameManager.SurvivalMode = gd.SurvivalMode;
                LevelsUnlocked = gd.LevelsUnlocked;
                LevelData = new LevelSaveData[gd.Levels.Length];
            TextLogDB.LogFound = gd.LogsFound;

            LevelData = gd.Levels;

            PlayTime = gd.PlayTime;
                if (gd.flags.Length > 0) flags = gd.flags;
                file.Close();
                Time.timeScale = 1;
                return true;
            }
        return false;
    }
    /// <summary>
    /// Slot 2 yields persistentDataPath + SaveFile + "2.sav"; SaveFile starts with a slash that
    /// separates it from the folder.
    /// </summary>
    public static string GetSaveFileName(int Slot) {
        return Application.persistentDataPath + SaveFile + Slot + ".sav";
    }
    public static string GetSaveFileName(string Name) {
        return Application.persistentDataPath + GameManager.SaveFile + Name + ".sav";
    }
    /// <summary>
    /// Reads the current slot through SaveDataBinder without touching any static state, and returns
    /// null when the file does not exist.
    /// </summary>
    public static GameData LoadGameData() {
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.Binder = new SaveDataBinder();
        string path = GetSaveFileName(SaveSlot);
        if (File.Exists(path)) {
            using FileStream file = File.Open(path, FileMode.Open);
            GameData gd = (GameData)formatter.Deserialize(file);
            file.Close();
            return gd;
        }
        return null;
    }
}
public enum FLAGSTATE { TRUE, FALSE, DEFAULT }
public enum GlobalFlag { Flag0, Flag1, Flag2, Flag3 }
