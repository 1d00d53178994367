/*
 * Shows a message in MessageText and blanks it after DisplayTime seconds of frame time; a new
 * message restarts the countdown. The last object to wake becomes instance.
 */
using UnityEngine;
using UnityEngine.UI;
public class MessageEffect : MonoBehaviour {
    public static MessageEffect instance;
    public Text MessageText;
    public float DisplayTime = 3;
    float Timer;
    void Awake() {
        instance = this;
    }
    public void DisplayMessage(string message) {
        MessageText.text = message;
        Timer = DisplayTime;
    }
    void Update() {
        if (Timer > 0) {
            Timer -= Time.deltaTime;
            if (Timer <= 0) MessageText.text = string.Empty;
        }
    }
}
