/*
 * xUnit checks of saving and loading through GameManager's static state and its slot files under
 * Application.persistentDataPath. The scene tests start from Fresh.Start in Room1, set live
 * values, save, then read the file back as GameData or apply it with Load. Scene changes take two
 * Engine.Frame calls: the first loads LoadingScreen, whose Start in that same frame asks for the
 * target room, and the second builds that room, where Player.Start applies a loaded checkpoint.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
public class SaveTests {
    // The player at (1, 2, 3) with 4 of 10 HP, key 7 and weapon 5, in Room1.
    static void SetUpPlayer() {
        Player.instance.transform.position = new Vector3(1, 2, 3);
        Fresh.Character.HP.currentValue = 4;
        Fresh.Character.keys = new[] { 7 };
        GameItems.IList[5] = new ItemBase();
        Player.instance.GetComponent<WeaponSwitcher>().Weapons.Add(GameItems.IList[5]);
    }
    [Fact]
    public void SaveWritesTheSlot() {
        Fresh.Start();
        SetUpPlayer();
        GameObject indicator = new GameObject("SaveIndicator") { tag = "SaveIndicator" };
        GameManager.instance.SaveIndicator = indicator;
        GameManager.SurvivalMode = true;
        GameManager.LevelsUnlocked = 0;
        GameManager.PlayTime = 12;
        GameManager.ResetGlobalFlags();
        GameManager.SetGlobalFlag(GlobalFlag.Flag2, true);
        TextLogDB.LogFound = new[] { false, true };
        GameManager.SetDestroyed(9);
        GameManager.SaveSlot = 2;
        GameManager.Save();
        GameData gd = GameManager.LoadGameData();
        Assert.Equal(new[] { 1f, 2f, 3f }, new[] { gd.CheckpointLocationX, gd.CheckpointLocationY, gd.CheckpointLocationZ });
        Assert.True(gd.SurvivalMode);
        Assert.Equal(1, gd.CurrentLevel);
        // Expects 1, the current level, although LevelsUnlocked was set to 0 before saving.
        Assert.Equal(1, gd.LevelsUnlocked);
        Assert.Equal(new[] { false, true }, gd.LogsFound);
        Assert.True(gd.Levels[1].CheckDestroyed(9));
        Assert.Equal(12, gd.PlayTime);
        // Four global flags, only Flag2 set.
        Assert.Equal(new[] { false, false, true, false }, gd.flags);
        Assert.Equal(new[] { 7 }, gd.keys);
        // Max 10 and the current 4 set by SetUpPlayer.
        Assert.Equal(new[] { 10f, 4f }, new[] { gd.MaxHP, gd.CurrentHP });
        Assert.Equal(new List<int> { 5 }, gd.PlayerWeapons);
        Assert.Contains(GameObject.FindGameObjectsWithTag("SaveIndicator"), g => g.transform.parent == Object.FindObjectOfType<Canvas>().transform);
        // SaveSlot is static, so the test sets it back to 0, the slot the other tests use.
        GameManager.SaveSlot = 0;
    }
    [Fact]
    public void ContinueFromASave() {
        Fresh.Start();
        // Before this test saves, slot 0 must hold no save for Load to return false.
        Assert.False(GameManager.Load());
        SetUpPlayer();
        GameManager.PlayTime = 30;
        GameManager.SurvivalMode = true;
        GameManager.SetGlobalFlag(GlobalFlag.Flag1, true);
        GameManager.SetDestroyed(4);
        TextLogDB.LogFound = new[] { true };
        GameManager.Save();
        // Live values are changed after saving so the asserts below can pass only if Load restores
        // them from the file.
        GameManager.SurvivalMode = false;
        GameManager.ResetGlobalFlags();
        TextLogDB.LogFound = new bool[0];
        GameManager.LevelData[1].Objects.Clear();
        Assert.True(GameManager.Load());
        Assert.True(GameManager.CheckpointActive);
        Assert.Equal(new Vector3(1, 2, 3), GameManager.CheckpointLocation);
        Assert.Equal(1, GameManager.CurrentLevel);
        Assert.Equal(4, GameManager.CheckpointData.CurrentHP);
        Assert.True(GameManager.SurvivalMode);
        Assert.True(GameManager.GetDestroyed(4));
        Assert.Equal(new[] { true }, TextLogDB.LogFound);
        Assert.Equal(30, GameManager.PlayTime);
        Assert.True(GameManager.GetGlobalFlag(GlobalFlag.Flag1));
        // Player.Start in the rebuilt Room1 applies CheckpointData, which the asserts below read
        // back.
        GameManager.GoToLevelCheckpoint(GameManager.CurrentLevel);
        Engine.Frame(0.1f);
        Assert.Equal("LoadingScreen", SceneManager.GetActiveScene().name);
        Engine.Frame(0.1f);
        Assert.Equal("Room1", SceneManager.GetActiveScene().name);
        Assert.Equal(new Vector3(1, 2, 3), Player.instance.transform.position);
        Assert.Equal(4, Fresh.Character.HP.currentValue);
        Assert.Equal(new[] { 7 }, Fresh.Character.keys);
        // Weapons are restored by ID through GameItems.IList, so the very instance stored at 5
        // comes back.
        Assert.Same(GameItems.IList[5], Player.instance.GetComponent<WeaponSwitcher>().Weapons[0]);
    }
    [Fact]
    public void ResetLevelReturnsToTheCheckpoint() {
        Fresh.Start();
        SetUpPlayer();
        GameManager.Save();
        // Moved away after saving; ResetLevel and two frames put the player back at the saved (1,
        // 2, 3).
        Player.instance.transform.position = new Vector3(9, 9, 9);
        GameManager.ResetLevel();
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal("Room1", SceneManager.GetActiveScene().name);
        Assert.Equal(new Vector3(1, 2, 3), Player.instance.transform.position);
    }
    [Fact]
    public void SlotsAreReadAndWrittenWithoutApplying() {
        Fresh.Start();
        // Slot names are the data path plus a fixed prefix and the slot number or the
        // survival-mode name, ending .sav.
        Assert.Equal(Application.persistentDataPath + "/AndAllWouldCryBeware3.sav", GameManager.GetSaveFileName(3));
        Assert.Equal(Application.persistentDataPath + "/AndAllWouldCryBewareSurvivalMode.sav", GameManager.GetSaveFileName(GameManager.SurvivalModeSaveName));
        Assert.Null(GameManager.LoadGameData());
        // SaveGameData and LoadGameData touch only the file: the saved CurrentLevel 2 leaves the
        // live CurrentLevel at 1.
        GameManager.SaveGameData(new GameData { CurrentLevel = 2, PlayTime = 8 });
        GameData gd = GameManager.LoadGameData();
        Assert.Equal(2, gd.CurrentLevel);
        Assert.Equal(8, gd.PlayTime);
        Assert.Equal(1, GameManager.CurrentLevel);
        // A save made with the default GameData keeps all four global flags usable after Load.
        Assert.True(GameManager.Load());
        Assert.False(GameManager.GetGlobalFlag(GlobalFlag.Flag3));
    }
    [Fact]
    public void TamperedSaveIsRefused() {
        Fresh.Start();
        using (FileStream file = File.Create(GameManager.GetSaveFileName(0))) {
            // Slot 0 is given a serialized OptionsSaveData in place of GameData; both loaders are
            // expected to throw SerializationException rather than return.
            new BinaryFormatter().Serialize(file, new OptionsSaveData());
        }
        Assert.Throws<SerializationException>(() => GameManager.Load());
        Assert.Throws<SerializationException>(() => GameManager.LoadGameData());
    }
    [Fact]
    public void LevelsUnlockedKeepTheHighestAcrossSaves() {
        Fresh.Start();
        GameManager.LevelsUnlocked = 0;
        // Saving in Room2 then in Room1 keeps 2 in the file, and Load raises the live 0 back to 2.
        GameManager.GoToLevel(2);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        GameManager.Save();
        GameManager.GoToLevel(1);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        GameManager.Save();
        Assert.Equal(2, GameManager.LoadGameData().LevelsUnlocked);
        GameManager.LevelsUnlocked = 0;
        GameManager.Load();
        Assert.Equal(2, GameManager.LevelsUnlocked);
    }
    [Fact]
    public void CopyOfSaveData() {
        GameData source = new GameData { CurrentLevel = 2, CheckpointLocationX = 1, CheckpointLocationY = 2, CheckpointLocationZ = 3, CheckpointActive = true, LevelsUnlocked = 2 };
        source.PlayerInventory = new List<int> { 1 };
        source.LogsFound = new[] { true };
        source.flags[3] = true;
        GameData copy = new GameData(source);
        Assert.Equal(2, copy.CurrentLevel);
        Assert.Equal(new[] { 1f, 2f, 3f }, new[] { copy.CheckpointLocationX, copy.CheckpointLocationY, copy.CheckpointLocationZ });
        Assert.True(copy.CheckpointActive);
        // The copy constructor shares PlayerInventory and LogsFound with the source instead of
        // copying them; flags are only checked by content.
        Assert.Same(source.PlayerInventory, copy.PlayerInventory);
        Assert.Same(source.LogsFound, copy.LogsFound);
        Assert.Equal(source.flags, copy.flags);
        Assert.Equal(2, copy.LevelsUnlocked);
    }
}
