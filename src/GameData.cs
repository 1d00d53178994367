/*
 * Defines the serializable records that go into save files: GameData for a whole run, one
 * LevelSaveData per level holding ObjectSaveData entries keyed by object index, and
 * OptionsSaveData for settings. When reading, SaveDataBinder is attached to the BinaryFormatter,
 * so each type is resolved through it and anything outside its list stops deserialization with a
 * SerializationException.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable]
public class GameData {
    public int CurrentLevel = 0;
    public bool Empty;
    public float CheckpointLocationX;
    public float CheckpointLocationY;
    public float CheckpointLocationZ;
    public bool CheckpointActive;
    public bool SurvivalMode;
    public List<int> PlayerInventory;
    public List<int> PlayerWeapons;
    public float PlayTime;
    public int LevelsUnlocked = 0;
    public float MaxHP;
    public float CurrentHP;
    public float CurrentEnergy;
    public float MusicVolume;
    public float SfxVolume;
    public float BestTime = -1;
    /// <summary>
    /// As long as GameManager's four; Load keeps its own flags when the saved array is empty.
    /// </summary>
    public bool[] flags = new bool[4]; 
    public bool[] LogsFound = new bool[0];
    public LevelSaveData[] Levels = new LevelSaveData[0];    
    public int[] keys = new int[0];
    public float AimSensitivity = 5;
    public GameData() { }
    /// <summary>
    /// Copies only the level, checkpoint, inventory, logs, flags and unlock count, and every other
    /// field keeps its default. PlayerInventory and LogsFound end up shared with the source, while
    /// flags are copied element by element, so source.flags needs at least four entries.
    /// </summary>
    public GameData(GameData source) {
        CurrentLevel = source.CurrentLevel;
        CheckpointLocationX = source.CheckpointLocationX;
        CheckpointLocationY = source.CheckpointLocationY;
        CheckpointLocationZ = source.CheckpointLocationZ;
        CheckpointActive = source.CheckpointActive;
        PlayerInventory = source.PlayerInventory;
        LogsFound = source.LogsFound;
        for (int i = 0; i < flags.Length; i++) flags[i] = source.flags[i];
        LevelsUnlocked = source.LevelsUnlocked;
    }
}
[Serializable]
public class LevelSaveData {
    public List<ObjectSaveData> Objects = new List<ObjectSaveData>();
    public LevelSaveData() { }
    /// <summary>
    /// Linear search that returns the first record whose ObjectIndex matches, or null when none
    /// does.
    /// </summary>
    public ObjectSaveData GetObjectData(int ID) {
        foreach (ObjectSaveData save in Objects) {
            if (save.ObjectIndex == ID) return save;
        }
        return null;
    }
    /// <summary>
    /// Unlike GetObjectData, this scans every record, so it is true when any entry for the ID is
    /// destroyed, even if an earlier one is not.
    /// </summary>
    public bool CheckDestroyed(int ID) {
        foreach (ObjectSaveData save in Objects) {
            if (save.ObjectIndex == ID && save.Destroyed) return true;
        }
        return false;
    }
}
[Serializable]
public class ObjectSaveData {
    public int ObjectIndex;
    public bool Destroyed;
    public bool SavePosition;
    public float PositionX;
    public float PositionY;
    public float PositionZ;
    public bool[] Flags = new bool[5];
    /// <summary>
    /// Five per-object flags, so GameManager.SetFlag and GetFlag accept indices 0 to 4 only.
    /// </summary>
    public ObjectSaveData() { Flags = new bool[5]; }
}
[Serializable]
public class OptionsSaveData {
    public float MusicVol;
    public float SfxVol;
    public int resolutionWidth;
    public int resolutionHeight;
    public bool FullScreen;
    public OptionsSaveData() { }
}
public class SaveDataBinder : SerializationBinder {
    public override Type BindToType(string assemblyName, string typeName) {
        Type type = Type.GetType(typeName + ", " + assemblyName);
        if (type == null || !IsAllowed(type)) throw new SerializationException("Unexpected type in save file: " + typeName);
        return type;
    }
    /// <summary>
    /// Accepts primitives, string, the three save classes, arrays of any accepted type and
    /// List&lt;T&gt; of accepted types, checked recursively. For example,
    /// List&lt;ObjectSaveData&gt; passes, while any other generic type or class is refused.
    /// </summary>
    static bool IsAllowed(Type type) {
        if (type.IsArray) return IsAllowed(type.GetElementType());
        if (type.IsGenericType) {
            if (type.GetGenericTypeDefinition() != typeof(List<>)) return false;
            foreach (Type arg in type.GetGenericArguments()) {
                if (!IsAllowed(arg)) return false;
            }
            return true;
        }
        return type.IsPrimitive || type == typeof(string) || type == typeof(GameData) || type == typeof(LevelSaveData) || type == typeof(ObjectSaveData);
    }
}
