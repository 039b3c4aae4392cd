using UnityEngine;

/// <summary>
/// Holds the current level, notes whether the tutorial runs, and has the level's track built.
/// </summary>
public class CarGameplay : MonoBehaviour {
	public int currentlevel;
	public bool _tutactive;

	void Start () {
		currentlevel=PlayerPrefs.GetInt("CurrentLevel");
		// The tutorial runs on level 1 only.
		_tutactive=currentlevel==1;
		GetComponent<loadGameBg>().loadTrack();
	}
}
