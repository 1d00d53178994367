using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public static class GameItems {
    /// <summary>
    /// A fixed table of 100 entries, indexed by item ID.
    /// </summary>
    public static ItemBase[] IList = new ItemBase[100];
}
/// <summary>
/// An item's ID is its index in GameItems.IList.
/// </summary>
[System.Serializable]
public class ItemBase { }
