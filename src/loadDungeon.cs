/*
 * Acts as a scene door. When an object tagged "player" enters its trigger, it loads the scene by
 * build index iLevelToLoad if useIntegerToLoadLevel is set, otherwise by the name in sLevelToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadDungeon : MonoBehaviour
{
    public int iLevelToLoad;
    public string sLevelToLoad;

    public bool useIntegerToLoadLevel;

    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            LoadScene();
        }
    }

    void LoadScene()
    {
        if (useIntegerToLoadLevel == true)
        {
            SceneManager.LoadScene(iLevelToLoad);
        }       
        else        
            SceneManager.LoadScene(sLevelToLoad);        
    }
}
