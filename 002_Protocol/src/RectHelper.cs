/*
 * Builds Rects from string tokens read as four integer edges, and gives size and non-zero-size
 * checks.
 */
using UnityEngine;

public class RectHelper {
    public static Rect zero = new Rect(0, 0, 0, 0);
    public static Rect CreateRect(string[] tokens) {
        return CreateRect(tokens, 0);
    }
    /// <summary>
    /// Tokens startIdx to startIdx+3 become xMin, yMin, xMax and yMax. For example,
    /// "10","20","50","80" gives width 40 and height 60. int.Parse throws on any non-integer token.
    /// </summary>
    public static Rect CreateRect(string[] tokens, int startIdx) {
        return new Rect {
            xMin = int.Parse(tokens[startIdx]),
            yMin = int.Parse(tokens[startIdx + 1]),
            xMax = int.Parse(tokens[startIdx + 2]),
            yMax = int.Parse(tokens[startIdx + 3]),
        };
    }
    public static Vector2 GetSize(Rect rc) {
        return new Vector2(rc.width, rc.height);
    }
    /// <summary>
    /// A negative width or height still counts as valid here.
    /// </summary>
    public static bool IsValidRect(Rect rc) {
        return (rc.width != 0) && (rc.height != 0);
    }
}
