/*
 * Each frame copies the three slider values into the exposed mixer parameters master, sfx and
 * music, and sfx into sfx2 on the second mixer. Enabling the object sets abafado to 450, and
 * disabling sets it to 22000.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class ControlesSom : MonoBehaviour
{
	public Slider master, sfx, music;
	public AudioMixer mixerMaster;
	public AudioMixer mixerSfx;
	
    // Update is called once per frame
    void Update()
    {
		mixerMaster.SetFloat ("master", master.value);
		mixerMaster.SetFloat ("sfx", sfx.value);
		mixerMaster.SetFloat ("music", music.value);

		mixerSfx.SetFloat("sfx2", sfx.value);
    }

	void OnEnable()
	{
		mixerMaster.SetFloat("abafado", 450);
	}

	void OnDisable()
	{
		mixerMaster.SetFloat("abafado", 22000);
	}

}
