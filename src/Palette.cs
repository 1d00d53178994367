/*
 * Holds eight colours, built from six-digit hex strings or set in light and dark pairs from
 * ColorSet objects.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Palette {
    static Dictionary<string, int> az;
    public Color[] list = new Color[] {new Color(), new Color(), new Color(), new Color(), new Color(), new Color(), new Color(), new Color()};
    public Palette() { }
    public Palette(string[] colors) {
        // Strings beyond eight are ignored, and slots without a string keep the default colour.
        for (int i = 0; i < Mathf.Min(list.Length,colors.Length); i++) {
            list[i] = HexToRGB(colors[i]);
        }
    }
    /// <summary>
    /// Pair index i writes slots 2i and 2i+1, so valid pair indices are 0 to 3.
    /// </summary>
    public void setColor(int index, ColorSet col) {
        list[index*2] = col.light;
        list[index*2 + 1] = col.dark;
    }
    /// <summary>
    /// Case-insensitive; any character that is not a hex digit counts as 0.
    /// </summary>
    int HexToInt(char hexChar) {
        switch (string.Empty + hexChar) {
            case "0":
                return 0;
            case "1":
                return 1;
            case "2":
                return 2;
            case "3":
                return 3;
            case "4":
                return 4;
            case "5":
                return 5;
            case "6":
                return 6;
            case "7":
                return 7;
            case "8":
                return 8;
            case "9":
                return 9;
            case "A":
            case "a":
                return 10;
            case "B":
            case "b":
                return 11;
            case "C":
            case "c":
                return 12;
            case "D":
            case "d":
                return 13;
            case "E":
            case "e":
                return 14;
            case "F":
            case "f":
                return 15;
        }
        return 0; 
    }
    Color HexToRGB(string color) {
        // Reads characters 0 to 5 as RRGGBB with no leading '#', so "FF8000" gives r 255/255 = 1,
        // g 128/255 ≈ 0.502 and b 0, with alpha 1.
        float r = (HexToInt(color[1]) + HexToInt(color[0]) * 16)/255f;
        float g = (HexToInt(color[3]) + HexToInt(color[2]) * 16) / 255f;
        float b = (HexToInt(color[5]) + HexToInt(color[4]) * 16) / 255f;
        return new Color() { r = r, g = g, b = b, a = 1 };
    }
}
[System.Serializable]
public class ColorSet {
    public Color light;
    public Color dark;
}
