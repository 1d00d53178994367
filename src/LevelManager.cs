using UnityEngine;
public class LevelManager : MonoBehaviour {
    private static LevelManager _instance;
    public static Vector2 CurrentMapLocation;
    public Vector2 MapLocation;
    public MapMover[] Movers = new MapMover[0];
    void Awake() {
        CurrentMapLocation = MapLocation;
        // As with GameManager, the first one is kept across scenes so the movers keep moving.
        if (_instance == null) {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance) {
            Destroy(this.gameObject);
        }
    }
    void Update() {
        foreach (MapMover m in Movers) m.Update();
    }
}
