/*
 * Drives the example game through room changes, door transitions, manager lifetime, achievements,
 * hallucination effects and a map mover, then checks static and scene state after fixed-length
 * frames. Tests that need a room call Fresh.Start first. Because the managers keep static state
 * between tests, the assembly turns off parallel test runs. Expected numbers come from the seconds
 * passed to each Engine.Frame call, so changing a step size changes the expected values.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]
static class Fresh {
    // Ends what an earlier test kept across scenes, then starts the example's first room with an
    // empty save folder.
    public static void Start() {
        // FindObjectOfType returns null when no such object exists, which is why the null check
        // below is needed on the very first run.
        foreach (MonoBehaviour kept in new MonoBehaviour[] { UnityEngine.Object.FindObjectOfType<GameManager>(), UnityEngine.Object.FindObjectOfType<LevelManager>() }) {
            if (kept != null) UnityEngine.Object.Destroy(kept.gameObject);
        }
        GameManager.ResetGame();
        GameManager.CheckpointActive = false;
        // Each call creates a new directory, so a save written by one test cannot be read by the
        // next.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Host.Start();
    }
    /// <summary>
    /// Looks the component up on the current Player.instance on every read, so after a room change
    /// it reaches the player in the new scene.
    /// </summary>
    public static Character Character { get { return Player.instance.GetComponent<Character>(); } }
}
public class SceneTests {
    [Fact]
    public void GoToLevelPassesThroughTheLoadingScreen() {
        Fresh.Start();
        // The first frame should land on LoadingScreen while the current level still reads 0, and
        // the second frame should reach level 2 and clear SwitchingRooms.
        GameManager.GoToLevel(2);
        Assert.True(GameManager.SwitchingRooms);
        Engine.Frame(0.1f);
        Assert.Equal("LoadingScreen", SceneManager.GetActiveScene().name);
        Assert.Equal(0, GameManager.GetCurrentLevel());
        Engine.Frame(0.1f);
        Assert.Equal(2, GameManager.GetCurrentLevel());
        Assert.False(GameManager.SwitchingRooms);
        // Going to a level by name does not change the current level until frames run. Room1 is
        // expected to map to level 1.
        GameManager.GoToLevel("Room1");
        Assert.Equal(2, GameManager.GetCurrentLevel());
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal("Room1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, GameManager.GetCurrentLevel());
    }
    [Fact]
    public void DoorLeadsToTheMatchingDoorOfTheTargetRoom() {
        Fresh.Start();
        GameManager manager = GameManager.instance;
        // HP and keys are set before the trigger so the checks below can show they carry into
        // Room2 unchanged.
        Fresh.Character.HP.currentValue = 4;
        Fresh.Character.keys = new[] { 3 };
        Host.Door(1).SendMessage("OnTriggerEnter", Player.instance.GetComponent<Collider>());
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal("Room2", SceneManager.GetActiveScene().name);
        Assert.Equal(new Vector3(3, 0, 0), Player.instance.transform.position);
        Assert.Equal(new Vector3(-1, 0, 0), Player.instance.transform.forward);
        Assert.Equal(4, Fresh.Character.HP.currentValue);
        Assert.Equal(10, Fresh.Character.HP.baseValue);
        Assert.Equal(new[] { 3 }, Fresh.Character.keys);
        Assert.Equal(Player.instance.transform.position, Camera.main.transform.position);
        // The manager must be the same object after the scene change, and FindObjectOfType must
        // find no second copy.
        Assert.Same(manager, GameManager.instance);
        Assert.Same(manager, UnityEngine.Object.FindObjectOfType<GameManager>());
        Assert.False(GameManager.PortalUsed);
    }
    [Fact]
    public void DoorWithNoMatchingIndexUsesTheLastDoor() {
        Fresh.Start();
        // Room2 has no door with index 7, so the player is expected at the last door, which is the
        // same spot as in the previous test.
        Host.Door(0).TargetDoorIndex = 7;
        Host.Door(0).SendMessage("OnTriggerEnter", Player.instance.GetComponent<Collider>());
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(3, 0, 0), Player.instance.transform.position);
    }
    [Fact]
    public void ManagerLifetimeAndPlayTime() {
        Fresh.Start();
        GameManager.SetDestroyed(5);
        float time = GameManager.PlayTime;
        Engine.Frame(0.25f);
        Assert.Equal(time + 0.25f, GameManager.PlayTime, 4);
        // A second Fresh.Start should clear the destroyed flag that SetDestroyed(5) set.
        Fresh.Start();
        Assert.False(GameManager.GetDestroyed(5));
        GameManager.InMenu = true;
        Assert.True(GameManager.Paused());
        GameManager.InMenu = false;
        Assert.False(GameManager.Paused());
    }
    [Fact]
    public void AchievementNeedsSteam() {
        // This test does not call Fresh.Start. It depends only on the static
        // SteamManager.Initialized flag.
        SteamManager.Initialized = false;
        GameManager.GiveAchievement("A");
        Steamworks.SteamUserStats.GetAchievement("A", out bool achieved);
        Assert.False(achieved);
        SteamManager.Initialized = true;
        GameManager.GiveAchievement("A");
        Steamworks.SteamUserStats.GetAchievement("A", out achieved);
        Assert.True(achieved);
    }
    [Fact]
    public void HallucinationLevels() {
        Material sky = new Material(), strange = new Material();
        // The fog, density and skybox baseline is set before Fresh.Start, and the level-0 checks
        // at the end expect these values to come back.
        RenderSettings.fogColor = new Color(0.95f, 0.5f, 0.2f);
        RenderSettings.fogDensity = 0.1f;
        RenderSettings.skybox = sky;
        Fresh.Start();
        HallucinationManager manager = UnityEngine.Object.FindObjectOfType<HallucinationManager>();
        manager.ColorChange = new Color(0.2f, 0, 0);
        manager.SkyboxChange = strange;
        GameObject first = new GameObject("Ghost");
        first.AddComponent<HallucinationObject>().HallucinationLevel = 1;
        GameObject second = new GameObject("Shadow");
        second.AddComponent<HallucinationObject>().HallucinationLevel = 2;
        second.GetComponent<HallucinationObject>().ActiveInMysteriousPlace = true;
        HallucinationManager.SetHallucinationLevel(1);
        Engine.Frame(0.5f);
        Assert.Equal(0.05f, RenderSettings.fogColor.r, 4);
        Assert.Equal(0.1f, RenderSettings.fogDensity);
        // After the 0.5 s frame the expected field of view is 72 + 20 × sin(0.25π), which is about
        // 86.14.
        Assert.Equal(72 + Mathf.Sin(0.25f * Mathf.PI) * 20, Camera.main.fieldOfView, 3);
        Assert.Same(strange, RenderSettings.skybox);
        Assert.True(first.activeSelf);
        // Shadow is set to level 2, so it stays hidden at level 1.
        Assert.False(second.activeSelf);
        HallucinationManager.SetHallucinationLevel(2);
        HallucinationManager.InMysteriousPlace = true;
        Engine.Frame(0.5f);
        // The expected density is 0.11 + 0.3 × sin(0.5π), which is 0.41.
        Assert.Equal(0.11f + Mathf.Sin(0.5f * Mathf.PI) * 0.3f, RenderSettings.fogDensity, 4);
        Assert.False(first.activeSelf);
        Assert.True(second.activeSelf);
        HallucinationManager.InMysteriousPlace = false;
        // Setting level 0 is expected to restore the baseline at once, without running a frame.
        HallucinationManager.SetHallucinationLevel(0);
        Assert.Equal(0.95f, RenderSettings.fogColor.r);
        Assert.Equal(0.1f, RenderSettings.fogDensity);
        Assert.Equal(60, Camera.main.fieldOfView);
        Assert.Same(sky, RenderSettings.skybox);
        Assert.False(second.activeSelf);
    }
    /// <summary>
    /// Records the time argument of the last Warn call so the test can check it.
    /// </summary>
    class WarningMover : MapMover {
        public float Warned = -1;
        public WarningMover(Vector2 start) : base(start) { }
        public override void Warn(float time) { Warned = time; }
    }
    [Fact]
    public void MonsterIsReleasedWarnsAndSpawnsFromItsSide() {
        Fresh.Start();
        WarningMover mover = new WarningMover(new Vector2(1, 0)) { StartTimer = 0.5f, MoveRate = 2 };
        mover.SpawnObject = new GameObject("Monster") { tag = "Monster" }.transform;
        mover.SpawnEffect = new GameObject("Smoke").transform;
        UnityEngine.Object.FindObjectOfType<LevelManager>().Movers = new MapMover[] { mover };
        Engine.Frame(0.5f);
        Assert.Equal("The Monster Has\nBeen Released", MessageEffect.instance.MessageText.text);
        Engine.Frame(0.5f);
        Engine.Frame(0.6f);
        // After 1.6 s in total, the warning should have received 0.9 and the timer should stand at
        // 0.55.
        Assert.Equal(0.9f, mover.Warned, 4);
        Assert.Equal(0.55f, mover.GetTimerPercentage(), 4);
        Engine.Frame(1);
        // The mover should step from (1,0) to (0,0) and spawn a tagged monster at (4,0,0).
        Assert.Equal(new Vector2(0, 0), mover.Location);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Monster"), m => m.transform.position.Equals(new Vector3(4, 0, 0)));
        Engine.Frame(1);
        Assert.Equal(0, mover.GetTimerPercentage());
        // Away from the player's room it takes a random step instead.
        mover.Location = new Vector2(5, 5);
        LevelManager.CurrentMapLocation = new Vector2(0, 1);
        Engine.Frame(2);
        // A distance of exactly 1 means the mover made a single one-cell step along one axis.
        Assert.Equal(1, Vector2.Distance(new Vector2(5, 5), mover.Location));
    }
}
