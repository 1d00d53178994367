using UnityEngine;
public class Player : MonoBehaviour {
    public static Player instance;
    void Awake() {
        instance = this;
    }
    void Start() {
        // A loaded checkpoint puts the player where the save was made, with its HP, keys and weapons.
        if (GameManager.CheckpointActive) {
            GameData gd = GameManager.CheckpointData;
            transform.position = GameManager.CheckpointLocation;
            new CharacterData { MaxHP = gd.MaxHP, CurrentHP = gd.CurrentHP, keys = gd.keys }.Apply(GetComponent<Character>());
            GetComponent<WeaponSwitcher>().Weapons = gd.PlayerWeapons.ConvertAll(ID => GameItems.IList[ID]);
        }
    }
}
