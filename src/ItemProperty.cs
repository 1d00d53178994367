/*
 * Describes one effect of an item as a type, a value and a duration, and turns it into a
 * player-facing line of text.
 */
using UnityEngine;
[System.Serializable]
public struct ItemProperty {
    public ItemPropertyType Type;
    public float Value;
    public float Duration;
    public ItemProperty (ItemPropertyType type, float val) {
        Type = type;
        Value = val;
        Duration = -1;
    }
    public ItemProperty(ItemPropertyType type, float val, float Duration) {
        Type = type;
        Value = val;
        this.Duration = Duration;
    }
    /// <summary>
    /// Numeric effects produce text only for meaningful values and return an empty string
    /// otherwise, such as HEALTH with Value 0 or DAMAGE_MULT with exactly 1. UNIQUE, ENERGY_DRAIN,
    /// SCARCE and PERISHABLE always return text, whatever the value.
    /// </summary>
    public string GetDescription() {
        switch (Type) {
            case ItemPropertyType.HEALTH:
                // Negative amounts are shown as positive decreases, so -5 reads "Decrease health
                // by 5".
                if (Value > 0) return "Increase health by " + Value;
                else if (Value < 0) return "Decrease health by " + Mathf.Abs(Value);
                break;
            case ItemPropertyType.ENERGY:
                if (Value > 0) return "Increase Energy by " + Value;
                else if (Value < 0) return "Decrease Energy by " + Mathf.Abs(Value);
                break;
            case ItemPropertyType.DAMAGE_MULT:
                // Multipliers below 1 are shown as their inverse, so 0.5 reads "Toughness x2",
                // while 2 reads "Vulnerability x2".
                if (Value < 1) return "Toughness x" + (1/Value);
                else if (Value > 1) return "Vulnerability x" + Value;
                break;
            case ItemPropertyType.SPEED:
                if (Value != 0) return "Speed Mult: x" + Value;
                break;
            case ItemPropertyType.HALLUCINATIONS:
                if (Value > 0) {
                    // Positive values below 1 are described as buildup and values of 1 or more as
                    // full hallucinations, for example 0.25 versus 2.
                    if (Value < 1) return "Hallucination Buildup: " + Value;
                    return "Hallucinations..." + Value;
                }
                break;
            case ItemPropertyType.IMPROVED_FALL:
                if (Value > 0) return "Increase Fall Distance x" + Value;
                break;
            case ItemPropertyType.DASH_MULT:
                if (Value != 0) return "Dash Length x" + Value;
                break;
            case ItemPropertyType.UNIQUE:
                return "Unique: Does not regrow until used";
            case ItemPropertyType.ENERGY_DRAIN:
                return "Energy Drain: " + Value + "/s";
            case ItemPropertyType.SCARCE:
                return "Scarce: Does not regrow";
            case ItemPropertyType.MAX_HEALTH:
                if (Value > 0) return "Increase max health by " + Value;
                else if (Value < 0) return "Decrease max health by " + Mathf.Abs(Value);
                break;
            case ItemPropertyType.PERISHABLE:
                return "Perishable: Will rot after resting";
        }
        return string.Empty;
    }
}
public enum ItemPropertyType { HEALTH, ENERGY, DAMAGE_MULT, SPEED, HALLUCINATIONS, IMPROVED_FALL, DASH_MULT, UNIQUE, ENERGY_DRAIN, SCARCE, MAX_HEALTH, PERISHABLE }
