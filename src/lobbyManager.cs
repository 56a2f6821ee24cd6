/*
 * Spawns the character chosen earlier by reading the static characterSelectController.currentChar.
 * Values 0 through 7 map in order to player, playerRed, playerYellow, playerBlue, playerOrange,
 * playerPink, playerBrown and playerWhite. Any other value spawns nothing, so the lobby starts
 * with no player.
 */
using UnityEngine;
using UnityEngine.UI;

public class lobbyManager : MonoBehaviour
{
    public GameObject player;
    public GameObject playerRed;
    public GameObject playerYellow;
    public GameObject playerBlue;
    public GameObject playerOrange;
    public GameObject playerPink;
    public GameObject playerBrown;
    public GameObject playerWhite;
   
    SpriteRenderer sr;
    public Sprite[] playerArray = new Sprite[] {green,red,yellow,blue,orange,pink,brown,white};
    static Sprite green;
    static Sprite red;
    static Sprite yellow;
    static Sprite blue;
    static Sprite orange;
    static Sprite pink;
    static Sprite brown;
    static Sprite white;

    public RuntimeAnimatorController[] playerAnim = new RuntimeAnimatorController[] { greenAnim, redAnim, yellowAnim, blueAnim, orangeAnim, pinkAnim,brownAnim,whiteAnim };
    static RuntimeAnimatorController greenAnim;
    static RuntimeAnimatorController redAnim;
    static RuntimeAnimatorController yellowAnim;
    static RuntimeAnimatorController blueAnim;
    static RuntimeAnimatorController orangeAnim;
    static RuntimeAnimatorController pinkAnim;
    static RuntimeAnimatorController brownAnim;
    static RuntimeAnimatorController whiteAnim;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // Instantiate with only a prefab keeps the prefab's saved position and rotation, so each
        // character prefab sets its own spawn point. The chain tests one value at a time, so
        // exactly one prefab spawns for values 0–7.
        if (characterSelectController.currentChar == 0)
        {
            Instantiate(player);
        }
        else if(characterSelectController.currentChar == 1)
        {            
            Instantiate(playerRed);
        }
        else if (characterSelectController.currentChar == 2)
        {            
            Instantiate(playerYellow);
        }
        else if (characterSelectController.currentChar == 3)
        {            
            Instantiate(playerBlue);
        }
        else if (characterSelectController.currentChar == 4)
        {            
            Instantiate(playerOrange);
        }
        else if (characterSelectController.currentChar == 5)
        {            
            Instantiate(playerPink);
        }
        else if (characterSelectController.currentChar == 6)
        {
            Instantiate(playerBrown);
        }
        else if (characterSelectController.currentChar == 7)
        {
            Instantiate(playerWhite);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
