/*
 * Stores a grid of rooms, each a LevelData holding a scene name, an explored flag and object save
 * records.
 */
using UnityEngine;
[System.Serializable]
public class LevelData {
    public string RoomName;
    public string SceneName;
    public bool Explored;
    public LevelSaveData SaveData = new LevelSaveData();
    public LevelData(string SceneName) {
        this.SceneName = SceneName;
    }
}
public class Map2D {
    public LevelData[,] Map;
    public bool[,] Explored;
    public Vector2 MapLocation = new Vector2(0, 0);
    public Map2D(int width, int length) {
        Map = new LevelData[width, length];
    }
    /// <summary>
    /// The name becomes the room's SceneName; x must be below width and y below length.
    /// </summary>
    public void AddRoom(string RoomName, int x, int y) {
        Map[x, y] = new LevelData(RoomName);
    }
}
