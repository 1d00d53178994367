/*
 * xUnit checks of data classes and of GameManager's per-level and global records, each asserting
 * exact values: object flags and destroyed marks, item property texts and durations, Meter limits,
 * Palette colours from hex, SpawnTable odds, Map2D rooms and AnimData names. Only the first test
 * builds a scene with Fresh.Start; GameManager's state is static, so that test sets CurrentLevel
 * back to 1 before ending.
 */
using UnityEngine;
using Xunit;
public class DataTests {
    [Fact]
    public void ObjectStateIsKeptPerLevel() {
        Fresh.Start();
        Assert.Equal(FLAGSTATE.DEFAULT, GameManager.GetFlag(3, 1));
        GameManager.SetFlag(3, 1, true);
        GameManager.SetDestroyed(3);
        GameManager.SetDestroyed(6);
        Assert.Equal(FLAGSTATE.TRUE, GameManager.GetFlag(3, 1));
        // Flag 1 of object 3 is set, so its record exists and the unset flag 0 reads FALSE rather
        // than DEFAULT.
        Assert.Equal(FLAGSTATE.FALSE, GameManager.GetFlag(3, 0));
        Assert.True(GameManager.GetDestroyed(3));
        Assert.False(GameManager.GetDestroyed(4));
        // SetFlag and SetDestroyed on object 3 share one record in level 1's Objects.
        Assert.Single(GameManager.LevelData[1].Objects, o => o.ObjectIndex == 3);
        Assert.True(GameManager.LevelData[1].CheckDestroyed(6));
        Assert.Null(GameManager.LevelData[1].GetObjectData(4));
        Assert.True(GameManager.LevelData[1].GetObjectData(3).Flags[1]);
        GameManager.CurrentLevel = 2;
        Assert.False(GameManager.GetDestroyed(3));
        // Level 2 has no records, so the same object reads as neither destroyed nor flagged.
        Assert.Equal(FLAGSTATE.DEFAULT, GameManager.GetFlag(3, 1));
        GameManager.CurrentLevel = 1;
    }
    [Fact]
    public void GlobalFlags() {
        GameManager.ResetGlobalFlags();
        GameManager.SetGlobalFlag(GlobalFlag.Flag3, true);
        Assert.True(GameManager.GetGlobalFlag(GlobalFlag.Flag3));
        Assert.False(GameManager.GetGlobalFlag(GlobalFlag.Flag0));
        GameManager.ResetGlobalFlags();
        Assert.False(GameManager.GetGlobalFlag(GlobalFlag.Flag3));
    }
    /// <summary>
    /// Zero health and a damage multiplier of 1 describe as empty; a multiplier below 1 prints its
    /// reciprocal as Toughness (0.5 gives x2), one above 1 prints as Vulnerability.
    /// </summary>
    [Theory]
    [InlineData(ItemPropertyType.HEALTH, 5, "Increase health by 5")]
    [InlineData(ItemPropertyType.HEALTH, -5, "Decrease health by 5")]
    [InlineData(ItemPropertyType.HEALTH, 0, "")]
    [InlineData(ItemPropertyType.ENERGY, 2, "Increase Energy by 2")]
    [InlineData(ItemPropertyType.ENERGY, -2, "Decrease Energy by 2")]
    [InlineData(ItemPropertyType.DAMAGE_MULT, 0.5f, "Toughness x2")]
    [InlineData(ItemPropertyType.DAMAGE_MULT, 2, "Vulnerability x2")]
    [InlineData(ItemPropertyType.DAMAGE_MULT, 1, "")]
    [InlineData(ItemPropertyType.SPEED, 1.5f, "Speed Mult: x1.5")]
    [InlineData(ItemPropertyType.HALLUCINATIONS, 0.5f, "Hallucination Buildup: 0.5")]
    [InlineData(ItemPropertyType.HALLUCINATIONS, 2, "Hallucinations...2")]
    [InlineData(ItemPropertyType.IMPROVED_FALL, 2, "Increase Fall Distance x2")]
    [InlineData(ItemPropertyType.DASH_MULT, 3, "Dash Length x3")]
    [InlineData(ItemPropertyType.UNIQUE, 0, "Unique: Does not regrow until used")]
    [InlineData(ItemPropertyType.ENERGY_DRAIN, 4, "Energy Drain: 4/s")]
    [InlineData(ItemPropertyType.SCARCE, 0, "Scarce: Does not regrow")]
    [InlineData(ItemPropertyType.MAX_HEALTH, 10, "Increase max health by 10")]
    [InlineData(ItemPropertyType.MAX_HEALTH, -10, "Decrease max health by 10")]
    [InlineData(ItemPropertyType.PERISHABLE, 0, "Perishable: Will rot after resting")]
    public void ItemPropertyDescriptions(ItemPropertyType type, float value, string description) {
        Assert.Equal(description, new ItemProperty(type, value).GetDescription());
        // Duration is -1 without a third argument and that argument when given.
        Assert.Equal(-1, new ItemProperty(type, value).Duration);
        Assert.Equal(5, new ItemProperty(type, value, 5).Duration);
    }
    [Fact]
    public void MeterStaysWithinItsStat() {
        Meter meter = new Meter(10, 5) { modifier = 2 };
        meter.increase(20);
        // Base 10 plus modifier 2 caps the meter at 12.
        Assert.Equal(12, meter.currentValue);
        Assert.True(meter.full());
        meter.decrease(3);
        // 12 - 3 = 9, and 9 / 12 = 0.75.
        Assert.Equal(0.75f, meter.getRatio());
        meter.decrease(20);
        Assert.Equal(0, meter.currentValue);
        Assert.True(meter.empty());
        meter.setToMax();
        Assert.Equal(12, meter.currentValue);
        meter.setToMin();
        Assert.True(meter.empty());
        meter.assignValue(4);
        // Expects 6, the new base 4 plus the modifier 2, after the meter had been emptied.
        Assert.Equal(6, meter.currentValue);
        // A Meter built from a Stat starts at 7, the base alone, not base plus modifier.
        Assert.Equal(7, new Meter(new Stat { baseValue = 7, modifier = 1 }).currentValue);
    }
    [Fact]
    public void PaletteReadsHexPairs() {
        Palette palette = new Palette(new[] { "FF8000", "00ff10" });
        // Each pair is a hex byte over 255: 80 is 128, and lower case as in 00ff10 reads too.
        Assert.Equal(new Color(1, 128 / 255f, 0), palette.list[0]);
        Assert.Equal(new Color(0, 1, 16 / 255f), palette.list[1]);
        palette.setColor(2, new ColorSet { light = new Color(1, 1, 1), dark = new Color(0, 0, 0) });
        // Colour set 2 fills list entries 4 and 5, light then dark.
        Assert.Equal(new Color(1, 1, 1), palette.list[4]);
        Assert.Equal(new Color(0, 0, 0), palette.list[5]);
    }
    [Fact]
    public void SpawnTableRollsByChance() {
        Transform a = new GameObject("A").transform, b = new GameObject("B").transform;
        // Chances act as percent: 30 and 20 leave 50 for neither, so 2000 rolls expect about 600,
        // 400 and 1000, each within 100; seed 1 makes the run repeatable.
        SpawnTable table = new SpawnTable { Table = new[] { new SpawnChance { Spawn = a, Chance = 30 }, new SpawnChance { Spawn = b, Chance = 20 } } };
        int[] counts = new int[3];
        Random.InitState(1);
        for (int i = 0; i < 2000; i++) {
            Transform rolled = table.Roll();
            counts[rolled == a ? 0 : rolled == b ? 1 : 2]++;
        }
        Assert.InRange(counts[0], 500, 700);
        Assert.InRange(counts[1], 300, 500);
        Assert.InRange(counts[2], 900, 1100);
    }
    [Fact]
    public void MapPlacesRooms() {
        Map2D map = new Map2D(3, 2);
        map.AddRoom("Room2", 2, 1);
        // Room2 lands at [2, 1]; cells never given a room stay null.
        Assert.Equal("Room2", map.Map[2, 1].SceneName);
        Assert.Null(map.Map[0, 0]);
    }
    [Fact]
    public void AnimationNames() {
        AnimData data = new AnimData("walk", "swing", "Left", "lookLeft");
        // getAnim and the arm names join base name and direction, as walk + Left; the face name is
        // taken whole and the NoDir forms drop the direction.
        Assert.Equal("walkLeft", data.getAnim());
        Assert.Equal("lookLeft", data.getFaceAnim());
        Assert.Equal("swingLeft", data.getArmAnimLeft());
        Assert.Equal("swingLeft", data.getArmAnimRight());
        Assert.Equal("swing", data.getArmAnimLeftNoDir());
        Assert.Equal("swing", data.getArmAnimRightNoDir());
    }
}
