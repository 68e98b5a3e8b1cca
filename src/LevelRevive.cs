using UnityEngine;

/// <summary>
/// Each level scene holds one; its Start offers the level's one revive.
/// </summary>
public class LevelRevive : MonoBehaviour {

	public static bool Revivable;

	void Start () {
		Revivable = true;
	}//Start()
}//Class
