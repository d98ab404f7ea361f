/*
 * Shows the loading image, then one second later asks LevelManager to load the 02 MainGame scene.
 */
using UnityEngine;

public class LoadingImage : MonoBehaviour
{


    public void GameIsLoading()
    {
        gameObject.SetActive(true);
        Invoke("LoadGame", 1f);
    }


    public void LoadGame()
    {
        LevelManager lManager = FindObjectOfType<LevelManager>();
        lManager.Loadlevel("02 MainGame");
    }

}
