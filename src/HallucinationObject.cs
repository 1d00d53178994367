using UnityEngine;
/// <summary>
/// Hidden until the HallucinationManager shows it, from HallucinationLevel on.
/// </summary>
public class HallucinationObject : MonoBehaviour {
    public int HallucinationLevel;
    public bool ActiveInMysteriousPlace;
    void Start() {
        HallucinationManager.HallucinationObjects.Add(this);
        gameObject.SetActive(false);
    }
}
