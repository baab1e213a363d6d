/*
 * Every frame it applies the pausado flag. When paused, it hides each object in desligar, shows
 * ligar and sets timeScale to 0; otherwise it does the reverse. Escape toggles the flag only while
 * podePausar is true. Reset loads scene 0 and Quit exits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class SistemaPause : MonoBehaviour
{
    public bool podePausar;
    public bool pausado;
    public GameObject[] desligar;
    public GameObject ligar;

    /// <summary>
    /// The state is applied again every frame, so objects in desligar are switched back on each
    /// frame while unpaused.
    /// </summary>
    private void Update()
    {
        if (pausado)
        {

            for (int i = 0; i < desligar.Length; i++)
            {
                desligar[i].SetActive(false);
            }
            ligar.gameObject.SetActive(true);
            Time.timeScale = 0;

        }
        else
        {
            for (int i = 0; i < desligar.Length; i++)
            {
                desligar[i].SetActive(true);
            }
            ligar.gameObject.SetActive(false);
            Time.timeScale = 1;
        }

        if (podePausar){
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Pausar();
            }
        }
    }


    /// <summary>
    /// Sets podePausar to rodar, so a UI event can enable or block pausing.
    /// </summary>
    public void Pode(bool rodar)
    {
        if (rodar)
        {
            podePausar = true;
        }
        else
        {
            podePausar = false;
        }
    }

    public void Pausar()
    {
        pausado = !pausado;
    }

    public void Reset(){
        SceneManager.LoadScene(0);
    }

    public void Quit() {
        Application.Quit();
    }

}
