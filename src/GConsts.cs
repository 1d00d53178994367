/*
 * Holds one global static setting, PixelSnap, which starts at -1.
 */
using UnityEngine;
public static class GConsts {
    public static float PixelSnap = -1;
    
}
