using UnityEngine;

public class RCCResetScene : MonoBehaviour {


	/// <summary>
	/// GetKeyUp fires once on release, so holding R reloads only once.
	/// </summary>
	void Update () {

		// Press R to restart the scene.

		if(Input.GetKeyUp(KeyCode.R))
			Application.LoadLevel(Application.loadedLevel);
	
	}
}
