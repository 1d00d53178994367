/*
 * Instantiates an object and its effect together at the spawn point for a chosen side, through a
 * static instance that the most recently awakened SpawnManager sets.
 */
using UnityEngine;
public enum CARDINALDIRECTIONS { NORTH, EAST, SOUTH, WEST }
public class SpawnManager : MonoBehaviour {
    public static SpawnManager instance;
    /// <summary>
    /// One spawn point for each side, indexed by CARDINALDIRECTIONS.
    /// </summary>
    public Transform[] SpawnPoints = new Transform[4];
    void Awake() {
        instance = this;
    }
    public void Spawn(Transform obj, Transform effect, CARDINALDIRECTIONS side) {
        // The enum value is the index, so WEST (3) reads the fourth entry.
        Vector3 point = SpawnPoints[(int)side].position;
        Instantiate(effect).position = point;
        Instantiate(obj).position = point;
    }
}
