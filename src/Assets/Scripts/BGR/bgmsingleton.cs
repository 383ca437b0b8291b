/*
 * Keeps one music object across scene loads, and any later duplicate destroys itself.
 */
using UnityEngine;

public class bgmsingleton : MonoBehaviour {
	public static bgmsingleton Instance;
	public AudioSource bgm;
	void Awake () {
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}
}
