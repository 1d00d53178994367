/// <summary>
/// A base value plus a modifier; assignValue replaces only the base.
/// </summary>
[System.Serializable]
public class Stat {
    public float baseValue;
    public float modifier;
    public float getValue() {
        return baseValue + modifier;
    }
    public virtual void assignValue(float val) {
        baseValue = val;
    }
}
