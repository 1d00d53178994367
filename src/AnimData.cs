/*
 * Bundles the animation names for a body, its arms and its face, and builds clip names by
 * appending the direction string to the body and arm names.
 */
using UnityEngine;
public class AnimData {  
    public string anim;
    public string direction;
    public string faceDirection;
    public string armAnimationRight;
    public string armAnimationLeft;
    /// <summary>
    /// Direction is a plain suffix, so anim "Walk" with direction "Left" yields "WalkLeft"; the
    /// face name gets no suffix, and the NoDir getters return the bare arm names.
    /// </summary>
    public string getAnim() { return anim + direction; }
    public string getFaceAnim() { return faceDirection; }
    public string getArmAnimLeft() { return armAnimationLeft + direction; }
    public string getArmAnimRight() { return armAnimationRight + direction; }
    public string getArmAnimLeftNoDir() { return armAnimationLeft; }
    public string getArmAnimRightNoDir() { return armAnimationRight; }
    public AnimData() { }
    /// <summary>
    /// armAnim is used for both arms.
    /// </summary>
    public AnimData(string anim, string armAnim, string dir, string faceDir) {
        this.anim = anim;
        armAnimationLeft = armAnim;
        armAnimationRight = armAnim;
        direction = dir;
        faceDirection = faceDir;
    }
}
