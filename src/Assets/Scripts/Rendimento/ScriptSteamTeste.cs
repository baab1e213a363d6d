using UnityEngine;

public class ScriptSteamTeste : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Steam is queried only after SteamManager reports it has initialized.
		if (SteamManager.Initialized) {
			Debug.Log (Steamworks.SteamFriends.GetPersonaName ());

		}
	}

}
