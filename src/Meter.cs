/*
 * A Stat with a current value; increase caps it at getValue and decrease floors it at 0.
 */
using UnityEngine;
[System.Serializable]
public class Meter : Stat {
    public float currentValue;
    public Meter() { }
    public Meter(float baseValue) {
        this.baseValue = baseValue;
        currentValue = baseValue;
    }
    public Meter(float baseValue, float currentValue) {
        this.baseValue = baseValue;
        this.currentValue = currentValue;
    } 
    public Meter(Stat stat) {
        baseValue = stat.baseValue;
        currentValue = baseValue;
    }
    public void increase(float val) {
        currentValue = Mathf.Min(currentValue + val, getValue());
    }
    public void decrease(float val) {
        currentValue = Mathf.Max(currentValue - val, 0);
    }
    public void setToMin() {
        currentValue = 0;
    }
    public void setToMax() {
        currentValue = baseValue+modifier;
    }
    /// <summary>
    /// Full is baseValue plus modifier, so 25 against a base of 40 plus a modifier of 10 gives 0.5.
    /// </summary>
    public float getRatio() {
        return currentValue / (baseValue + modifier);
    }
    public bool full() {
        if (currentValue >= getValue()) return true;
        return false;
    }
    public bool empty() {
        // Exact comparison works because decrease clamps to exactly 0.
        if (currentValue == 0) return true;
        return false;
    }
    /// <summary>
    /// Setting a new base also refills the meter.
    /// </summary>
    public override void assignValue(float val) {
        baseValue = val;
        setToMax();
    }
}
