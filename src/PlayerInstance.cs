/*
 * Spawns the player's body when the scene starts. It reads the index that the selection screen
 * left in characterSelectController.currentChar and instantiates the matching colour prefab, so
 * that static must be set before this scene loads.
 */
using UnityEngine;

public class PlayerInstance : MonoBehaviour
{
    public GameObject greenPrefab;
    public GameObject redPrefab;
    public GameObject yellowPrefab;
    public GameObject bluePrefab;
    public GameObject orangePrefab;
    public GameObject pinkPrefab;
    public GameObject BrownPrefab;
    public GameObject whitePrefab;
    void Start()
    {
        // Indices 0 to 7 follow the selection screen's order, from green to white, and any other
        // value spawns no player. Each prefab keeps its own saved position and rotation.
        if(characterSelectController.currentChar == 0){
            Instantiate(greenPrefab);
        } else if(characterSelectController.currentChar == 1){
            Instantiate(redPrefab);
        } else if(characterSelectController.currentChar == 2){
            Instantiate(yellowPrefab);
        } else if(characterSelectController.currentChar == 3){
            Instantiate(bluePrefab);
        } else if(characterSelectController.currentChar == 4){
            Instantiate(orangePrefab);
        } else if(characterSelectController.currentChar == 5){
            Instantiate(pinkPrefab);
        } else if(characterSelectController.currentChar == 6){
            Instantiate(BrownPrefab);
        } else if(characterSelectController.currentChar == 7){
            Instantiate(whitePrefab);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
