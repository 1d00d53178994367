/*
 * Picks a spawn from a weighted table by rolling against the entries' chances.
 */
using UnityEngine;
[System.Serializable]
public class SpawnChance {
    public Transform Spawn;
    public int Chance;
    public bool Nothing;
    public SpawnChance() { }
}
[System.Serializable]
public class SpawnTable {
    public SpawnChance[] Table;
    public int Length = 100;
    public SpawnTable() { }
    public Transform Roll () {
        // Chances are consumed in order: with 30 and 50 out of 100, a roll of 45 picks the second
        // entry, and 80 or more returns null.
        int Temp = Random.Range(0, Length);
        for (int i = 0; i < Table.Length; i++) {
            if (Temp < Table[i].Chance) return Table[i].Spawn;
            else Temp-= Table[i].Chance;
        }
        return null;
    }
}
