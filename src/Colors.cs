/*
 * Shared static UI colors as RGBA floats in the range 0 to 1; byte-style values are divided by
 * 255, so 77 becomes about 0.302 gray.
 */
using UnityEngine;

public abstract class Colors {
    public static Color white = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public static Color black = new Color(0.0f, 0.0f, 0.0f, 1.0f);
    public static Color activePanelBackground = new Color(255/255.0f, 255/255.0f, 255/255.0f, 255/255.0f);
    public static Color clickableButton = new Color(77 / 255.0f, 77 / 255.0f, 77 / 255.0f, 255/255.0f);
    public static Color nonClickableButton = new Color(122 / 255.0f, 122 / 255.0f, 122 / 255.0f, 255/255.0f);
}
