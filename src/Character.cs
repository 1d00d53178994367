using UnityEngine;
public class Character : MonoBehaviour {
    public Meter HP = new Meter();
    public int[] keys = new int[0];
}
/// <summary>
/// The HP and keys carried from one room to the next.
/// </summary>
[System.Serializable]
public class CharacterData {
    public float MaxHP;
    public float CurrentHP;
    public int[] keys = new int[0];
    public CharacterData() { }
    public CharacterData(Character character) {
        MaxHP = character.HP.baseValue;
        CurrentHP = character.HP.currentValue;
        keys = character.keys;
    }
    public void Apply(Character character) {
        character.HP = new Meter(MaxHP, CurrentHP);
        character.keys = keys;
    }
}
