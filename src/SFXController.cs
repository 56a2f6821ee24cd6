/*
 * Keeps one sound holder alive across scenes. The first instance registers itself in the static
 * sFXController, and other scripts play its clips through that static, as enemyHealth does with
 * pop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SFXController : MonoBehaviour
{
    public AudioSource Audio;
    
    public AudioClip click;
    public AudioClip bigshot;
    public AudioClip shotgunR;
    public AudioClip hurt;
    public AudioClip gunPickup;
    public AudioClip enemyHurt;
    public AudioClip pop;
    public AudioClip laserRifle;
    

    public static SFXController sFXController;

    private GameObject bgMusic;

    private void Awake() {
        // A second copy that arrives with a newly loaded scene destroys itself before registering,
        // so the static keeps pointing at the first one.
        if(sFXController != null && sFXController != this){
            Destroy(this.gameObject);
            return;
        }

        bgMusic = GameObject.Find("bgMusic");

        sFXController = this;
        DontDestroyOnLoad(this);
        Scene scene = SceneManager.GetActiveScene();
        scene.GetRootGameObjects();
        // When the active scene is named colors, the object named bgMusic is removed, which stops
        // that music there.
        if (scene.name == "colors") {
           Destroy(bgMusic);
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
