/*
 * A Unity timed key-press game. Start launches a coroutine that shows intro text, plays the
 * attached AudioSource, then keeps asking for a random key before a shared countdown runs out.
 * Each correct press adds time, and every ten presses count as one won argument. At zero a loss
 * message stays on screen, while Update reloads scene 0 whenever Escape is pressed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameLoop : MonoBehaviour {
    public Text text;
    IEnumerator Loop() {
        text.text = "<color=orange>Somebody</color> is <color=red>wrong</color> on the <color=cyan>internet</color>!";
        yield return new WaitForSeconds(3f);
        text.text = "<color=cyan>Tell</color> them, <color=green>fast!</color>";
        yield return new WaitForSeconds(2f);
        GetComponent<AudioSource>().Play();
        KeyCode[] keys = { KeyCode.A, KeyCode.E, KeyCode.T, KeyCode.L, KeyCode.Q,
                           KeyCode.M, KeyCode.Y, KeyCode.Z, KeyCode.G, KeyCode.F,
                           KeyCode.D, KeyCode.P
                         };
        // One countdown carries across all keys and is never reset per key.
        float secs = 5f;
        KeyCode k = keys[Random.Range(0, keys.Length)];
        int args = 0;
        while (true) {
            for (int i = 0; i < 10; i++) {
                while (!Input.GetKeyDown(k)) {
                    // The shown seconds round up, so 4.2 s left reads as 5.
                    BuildLine(k.ToString(), Mathf.CeilToInt(secs), args);
                    // Clamping at 0 lets the Approximately check catch the end instead of going
                    // negative.
                    secs = Mathf.Clamp(secs - Time.deltaTime, 0f, 1000f);
                    if (Mathf.Approximately(secs, 0f)) {
                        text.text = "<color=red>You lost</color> the argument!\n<size=35>You won <color=cyan>" + args + "</color> other <color=orange>arguments</color> though!</size>\n<size=15>(Restart with ESC)</size>";
                        // Yields forever, so the loss screen holds until Escape reloads the scene.
                        while (true) {
                            yield return new WaitForEndOfFrame();
                        }
                    }
                    yield return new WaitForEndOfFrame();
                }
                secs += Random.Range(0.25f, 1f);
                k = keys[Random.Range(0, keys.Length)];
                // Waiting a frame stops the same key-down from also satisfying the next key when
                // it repeats.
                yield return new WaitForEndOfFrame();
            }
            args++;
            yield return new WaitForEndOfFrame();
        }
    }

    void BuildLine(string key, int secs, int args) {
        text.text =
            "Press <color=orange>'" + key + "'</color>\nwithin <color=orange>" + secs + "</color> seconds.\n" +
            "<size=15>You won <color=cyan>" + args + "</color> arguments so far!</size>";
    }
    void Start() {
        StartCoroutine(Loop());
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
    }
}
