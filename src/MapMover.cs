/*
 * Moves a monster across the room map on a timer and spawns it into the player's room when it gets
 * there. Update first runs StartTimer down to activation. It then counts MoveTimer down only while
 * the player is in another room and resets it whenever they share one.
 */
using UnityEngine;
[System.Serializable]
public class MapMover {
    public Transform SpawnObject;
    public Transform SpawnEffect;
    public Vector2 Location;
    public float StartTimer;
    public float MoveRate;
    /// <summary>
    /// Each mover has its own countdown.
    /// </summary>
    private float MoveTimer;
    private float WarningTime = 1;
    public int Health;
    public float StunRecoverSpeed = 2;
    public int StunHealth;
    public MapMover() { }
    public MapMover(Vector2 StartLocation) {
        this.Location = StartLocation;
    }
    public void Update() {
        if (StartTimer > 0) {
            StartTimer -= Time.deltaTime;
            if (StartTimer <= 0) BecomeActive();
        }
        else if (LevelManager.CurrentMapLocation != Location) {
            MoveTimer -= Time.deltaTime;
            if (MoveTimer <= 0 ) { Move(); MoveTimer = MoveRate; }
            else if (MoveTimer < WarningTime) {
                Warn(MoveTimer);
            }
        }
        else MoveTimer = MoveRate; 
    }
    public virtual void BecomeActive() {
        MoveTimer = MoveRate;
        MessageEffect.instance.DisplayMessage("The Monster Has\nBeen Released");
    }
    /// <summary>
    /// Gives the fraction of the wait already elapsed: MoveRate 10 with 2.5 seconds left gives
    /// 0.75.
    /// </summary>
    public float GetTimerPercentage() {
        return 1-(MoveTimer/MoveRate);
    }
    public virtual void Move() {
        Vector2 TargetLocation = LevelManager.CurrentMapLocation;
        // Only a neighbouring or shared room counts, since a diagonal neighbour is about 1.41
        // away. The spawn side is the monster's side, so a monster west of the player arrives from
        // WEST.
        if (Vector2.Distance(Location, LevelManager.CurrentMapLocation) <= 1) {
            if (TargetLocation.x > Location.x) SpawnManager.instance.Spawn(SpawnObject, SpawnEffect, CARDINALDIRECTIONS.WEST);
            if (TargetLocation.x < Location.x) SpawnManager.instance.Spawn(SpawnObject, SpawnEffect, CARDINALDIRECTIONS.EAST);
            if (TargetLocation.y > Location.y) SpawnManager.instance.Spawn(SpawnObject, SpawnEffect, CARDINALDIRECTIONS.NORTH);
            if (TargetLocation.y < Location.y) SpawnManager.instance.Spawn(SpawnObject, SpawnEffect, CARDINALDIRECTIONS.SOUTH);
            Location = LevelManager.CurrentMapLocation;
        }
        else {
            // Otherwise it takes one random step in one of four directions; the int overload of
            // Random.Range excludes 4.
            switch (Random.Range(0, 4)) {
                case 0:
                    Location.x++;
                    break;
                case 1:
                    Location.x--;
                    break;
                case 2:
                    Location.y++;
                    break;
                case 3:
                    Location.y--;
                    break;
            }
        }
    }
    public virtual void Warn(float time) { }
}
