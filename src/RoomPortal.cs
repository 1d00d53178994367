using UnityEngine;
/// <summary>
/// A door tagged "Door": the player entering it goes to TargetRoom, at the door there whose Index
/// is TargetDoorIndex.
/// </summary>
public class RoomPortal : MonoBehaviour {
    public int Index;
    public Transform TargetLocation;
    public string TargetRoom;
    public int TargetDoorIndex;
    void OnTriggerEnter(Collider other) {
        if (other.GetComponent<Player>() == null) return;
        GameManager.PlayerData = new CharacterData(other.GetComponent<Character>());
        GameManager.TargetRoom = TargetRoom;
        GameManager.TargetDoorIndex = TargetDoorIndex;
        GameManager.PortalUsed = true;
        GameManager.GoToLevel(TargetRoom);
    }
}
