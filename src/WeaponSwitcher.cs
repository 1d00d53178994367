/*
 * Holds the weapons; GetItemIDList maps each to its index in GameItems.IList, -1 if absent.
 */
using System.Collections.Generic;
using UnityEngine;
public class WeaponSwitcher : MonoBehaviour {
    public List<ItemBase> Weapons = new List<ItemBase>();
    public List<int> GetItemIDList() {
        return Weapons.ConvertAll(w => System.Array.IndexOf(GameItems.IList, w));
    }
}
