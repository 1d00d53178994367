using UnityEngine;
public class AnimData {  
    public string anim;
    public string direction;
    public string faceDirection;
    public string armAnimationRight;
    public string armAnimationLeft;
    public string getAnim() { return anim + direction; }
    public string getFaceAnim() { return faceDirection; }
    public string getArmAnimLeft() { return armAnimationLeft + direction; }
    public string getArmAnimRight() { return armAnimationRight + direction; }
    /// <summary>
    /// Despite the NoDir name these still append direction.
    /// </summary>
    public string getArmAnimLeftNoDir() { return armAnimationLeft + direction; }
    public string getArmAnimRightNoDir() { return armAnimationRight + direction; }
    public AnimData() { }
    /// <summary>
    /// The arguments are ignored, so every field stays null.
    /// </summary>
    public AnimData(string anim, string armAnim, string dir, string faceDir) { }
}
