using UnityEngine;

/// <summary>
/// A list of useful utils
/// </summary>
public static class Utilities {
    /// <summary>
    /// Converts a screen position into world positions.
    /// </summary>
    /// <param name="screenPos"></param>
    /// <returns></returns>
    public static Vector2 screenToWorldUnits(Vector2 screenPos) {
        // Uses the camera tagged MainCamera. The screen z is 0 and the result's z is dropped, so
        // the x and y are meant for an orthographic view.
        return Camera.main.ScreenToWorldPoint(screenPos);
    }

    public static float ConvertRadiansToDegrees(float radians) {
        return radians * Mathf.Rad2Deg;
    }

    public static float ConvertDegreesToRadians(float degrees) {
        return degrees * Mathf.Deg2Rad;
    }

    public static float Atan2Degrees(float y, float x) {
        // Result lies in -180..180; y 1, x 1 gives 45.
        return Mathf.Rad2Deg * Mathf.Atan2(y, x);
    }

    /// <summary>
    /// Returns the smooth start of the given interval based on the power you give it
    /// </summary>
    /// <returns></returns>
    /// <param name="t">the current time</param>
    public static float SmoothStart(float t, int power) {
        // Computes t to the given power: t 0.5 with power 3 gives 0.125. A power of 0 or below
        // returns 1.
        float value = 1;
        for (int i = 0; i < power;i++) {
            value *= t;
        }
        return value;

    }

    public static void PlayWorldSound(AudioClip clip, bool randomizePitch = true) {
        try {
            if (randomizePitch) {
                SoundManager.instance.RandomizeSfx(clip);
            } else {
                SoundManager.instance.PlaySingle(clip);
            }

        } catch (System.NullReferenceException) {
            Debug.Log("Error: Sound manager not found. Make sure one was placed in the level.");
        }
    }

    /// <summary>
    /// Plays a sound in the world from the source gameobject always, even if the audio source is occupied
    /// </summary>
    /// <param name="clip"></param>
    public static void PlayWorldSoundAlways(AudioClip clip) {
        try {
            SoundManager.instance.PlaySingleAlways(clip);

        } catch (System.NullReferenceException) {
            Debug.Log("Error: Sound manager not found. Make sure one was placed in the level.");
        }
    }

    public static float getRandomFloatZeroToOne() {
        return Random.Range(0f, 1f);
    }

    public static bool isPercentChance(float probability) {
        float rand = getRandomFloatZeroToOne();
        // Probability 0 never passes. Because Random.Range with floats can return 1, a probability
        // of 1 can still fail.
        return rand < probability;
    }


}
