/*
 * Keeps the level number and the live coin count, and loads scenes. Update copies the static
 * Coin.coinCount and refreshes the active scene every frame. CoinDestroyed advances the level and
 * calls SetCount on the Coin found at start once the count reaches zero or below.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    Coin coin;
    public int[] countPerLevel;
    public int actualCount;
    public int level;    
    public int levels;
    Scene currentScene;

    // Use this for initialization
    public void Start()
    {
        currentScene = SceneManager.GetActiveScene();
        Debug.Log(currentScene.name + "  " + currentScene.buildIndex);
        // Only the scene at build index 4 sets level to 1; any other scene keeps the inspector
        // value.
        if (currentScene.buildIndex == 4)
        {
            level = 1;
        }       

        levels = 9;
        coin = FindObjectOfType<Coin>();
    }

    // Update is called once per frame
    void Update()
    {       
        actualCount = Coin.coinCount;     
        currentScene = SceneManager.GetActiveScene();
    }
    public void Loadlevel(string name)
    {
        Debug.Log("Level load requested for: " + name);

        Application.LoadLevel(name);

    }

    public void QuitRequest()
    {
        Debug.Log("I want to quit.");
        Application.Quit();
    }

    public void LoadNextLevel()
    {
        // Uses the scene refreshed in Update, so from build index 4 this loads index 5.
        SceneManager.LoadScene(currentScene.buildIndex + 1);
    }

    public void CoinDestroyed()
    {        
        if (Coin.coinCount <= 0)
        {            
            level++;
            coin.SetCount();      
        }      
    }
}
