/*
 * Drives hallucination effects by changing global render settings and the main camera each frame
 * according to the static HallucinationLevel, and restores the captured defaults at level 0. Awake
 * records the default fog, field of view and skybox. Entries in the static HallucinationObjects
 * list are shown or hidden according to their level.
 */
using System.Collections.Generic;
using UnityEngine;
public class HallucinationManager : MonoBehaviour {
    public static int HallucinationLevel; // 0: No hallucinations, 1: Color Shifting, 2: Distortion 
    static Color DFogColor;
    static float DFogDensity;
    static float DFOV;
    static Material DSkybox;
    public Color ColorChange;
    public Material SkyboxChange;
    float DensityCounter;
    float FOVCounter;
    public float FogDensityOscRate = 1;
    public float FogDensityOscMag = 0.3f;
    public float FogDensityMult = 1.1f;
    public float FOVMult = 1.2f;
    public float FOVOscRate = 0.5f;
    public float FOVOscmag = 20;
    public int TestStart;
    public static bool InMysteriousPlace;
    public static List<HallucinationObject> HallucinationObjects = new List<HallucinationObject>();
    /// <summary>
    /// The defaults live in statics, so the last manager to wake decides what ResetEffects
    /// restores, and the object list is emptied each time a manager wakes.
    /// </summary>
    private void Awake() {
        DFogColor = RenderSettings.fogColor;
        DFogDensity = RenderSettings.fogDensity;
        DFOV = Camera.main.fieldOfView;
        DSkybox = RenderSettings.skybox;
        HallucinationObjects.Clear();
    }
    private void Start() {
        SetHallucinationLevel(TestStart);
    }
    private void Update() {
        if (HallucinationLevel > 0) {
            UpdateHallucinations();
        }
        else ResetEffects();
    }
    public void UpdateHallucinations () {
        Color Fog = RenderSettings.fogColor;
        // Each channel drifts by ColorChange per second and wraps with % 1, so red at 0.95 rising
        // by 0.1 becomes 0.05; the three-argument Color leaves alpha at 1.
        RenderSettings.fogColor = new Color((Fog.r + ColorChange.r * Time.deltaTime) % 1, (Fog.g + ColorChange.g * Time.deltaTime) % 1, (Fog.b + ColorChange.b * Time.deltaTime) % 1);
        if (HallucinationLevel >= 2) {
            DensityCounter += Time.deltaTime * FogDensityOscRate;
            // The counter stays within -1 to 1, so Sin(counter*PI) completes one cycle every
            // 2/FogDensityOscRate seconds; with the defaults, density swings by 0.3 around 1.1
            // times the default.
            if (DensityCounter > 1) DensityCounter -= 2;
            RenderSettings.fogDensity = DFogDensity*FogDensityMult+Mathf.Sin(DensityCounter*Mathf.PI)*FogDensityOscMag;
        }
        else RenderSettings.fogDensity = DFogDensity;
        FOVCounter += Time.deltaTime * FOVOscRate;
        if (FOVCounter > 1) FOVCounter -= 2;
        // From level 1 up, the field of view oscillates as well; with the defaults it swings 20
        // degrees around 1.2 times the default over a four-second cycle.
        Camera.main.fieldOfView = DFOV * FOVMult + Mathf.Sin(FOVCounter * Mathf.PI)*FOVOscmag;
        RenderSettings.skybox = SkyboxChange;

        foreach (HallucinationObject h in HallucinationObjects) { 
            // As soon as the hallucination is high enough, display if it's not forced to hide in the mysterious place, or if we are not in the mysterious place
            if (HallucinationLevel >= h.HallucinationLevel && (h.ActiveInMysteriousPlace || !InMysteriousPlace)) h.gameObject.SetActive(true);
            else h.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Level 0 restores the defaults at once instead of waiting for the next Update.
    /// </summary>
    public static void SetHallucinationLevel(int h) {
        HallucinationLevel = h;
        if (h == 0) {
            ResetEffects();
        }
    }
    /// <summary>
    /// Runs on every frame while the level is 0, writing the defaults back and hiding the
    /// hallucination objects each time.
    /// </summary>
    public static void ResetEffects() {
        foreach (HallucinationObject h in HallucinationObjects) h.gameObject.SetActive(false);
        RenderSettings.fogColor = DFogColor;
        RenderSettings.fogDensity = DFogDensity;
        Camera.main.fieldOfView = DFOV;
        RenderSettings.skybox = DSkybox;
    }
}
