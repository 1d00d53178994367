/*
 * Links a map node's visual transform and explored state to a room name.
 */
using UnityEngine;
[System.Serializable]
public class MapNode3D  {
    public Transform VisualObject;
    public MapNodeState currentState;
    public string CorrespondingRoom;
}
public enum MapNodeState { UNEXPLORED, EXPLORED, CURRENT }
