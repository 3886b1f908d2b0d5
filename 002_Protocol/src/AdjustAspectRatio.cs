/*
 * Every two seconds of real time, moves the object horizontally in proportion to the screen's
 * aspect ratio, measured against the position it had at start.
 */
using UnityEngine;

public class AdjustAspectRatio : MonoBehaviour {
    Vector3 originalPos;
    float prevUpdateTime;

    void Start() {
        // Base position; each rescale starts from here, so the factors never build on each other.
        originalPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
    }

    void Update() {
        float realTime = Time.realtimeSinceStartup;

        // realtimeSinceStartup ignores the time scale, so this still runs while the game is
        // paused.
        if (realTime >= prevUpdateTime + 2) {
            prevUpdateTime = realTime;
            // Only x is scaled. At 1920x1080, 1.778 times 9/16 gives 1.0, so x is unchanged.
            // Ratios below 1.5 are clamped, giving a factor of 0.84375.
            Vector3 v = new Vector3(Mathf.Max(1.5f, (float)Screen.width / (float)Screen.height) * 9 / 16, 1, 1);
            gameObject.transform.position = Vector3.Scale(originalPos, v);
        }
    }
}
