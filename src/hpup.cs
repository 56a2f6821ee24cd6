/*
 * Works as a health pickup. On Start it finds the player's playerHealth, the health spawner and
 * five HP icon renderers by tag or name. When the player touches it with HP below 5, it plays a
 * sound, leaves a dust effect for 3 seconds, adds one HP, recolours the icons and destroys itself.
 */
using UnityEngine;

public class hpup : MonoBehaviour
{
    public playerHealth HP;
    public GameObject player;
    public SpriteRenderer HP5;
    public SpriteRenderer HP4;
    public SpriteRenderer HP3;
    public SpriteRenderer HP2;
    public SpriteRenderer HP1;

    public GameObject HP5GO;
    public GameObject HP4GO;
    public GameObject HP3GO;
    public GameObject HP2GO;
    public GameObject HP1GO;
    public GameObject dustEffect;
    public float vida;
    public healthSpawner HSpawner;
    public GameObject HPUP;
    bool isPlayingPickup;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("player");
        HP = player.GetComponent<playerHealth>();

        HPUP = GameObject.Find("healthSpawner");
        HSpawner = HPUP.GetComponent<healthSpawner>();

        HP5GO = GameObject.Find("HP5");
        HP5 = HP5GO.GetComponent<SpriteRenderer>();

        HP4GO = GameObject.Find("HP4");
        HP4 = HP4GO.GetComponent<SpriteRenderer>();

        HP3GO = GameObject.Find("HP3");
        HP3 = HP3GO.GetComponent<SpriteRenderer>();

        HP2GO = GameObject.Find("HP2");
        HP2 = HP2GO.GetComponent<SpriteRenderer>();

        HP1GO = GameObject.Find("HP1");
        HP1 = HP1GO.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {       
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // At 5 HP nothing happens and the pickup stays in place for later.
        if(HP.HP < 5 && collision.tag == "player")
        {
            // The pop is skipped while the shared SFX source is already playing, so sounds from
            // overlapping pickups do not stack.
            isPlayingPickup = SFXController.sFXController.GetComponent<AudioSource>().isPlaying;
            if (!isPlayingPickup)
            {
                SFXController.sFXController.GetComponent<AudioSource>().PlayOneShot(SFXController.sFXController.pop);
            }
            
            GameObject dust = Instantiate(dustEffect,transform.position,Quaternion.identity);            
            Destroy(dust,3f);
            healthConditions();
            Destroy(gameObject);
        }
    }
    void healthConditions()
    {
        // After the increment, icons HP1 up to the new HP value turn white. For example, going
        // from 2 to 3 whitens HP3, HP2 and HP1, and icons above the new value are left as they
        // are.
        HP.HP++;

        if(HP.HP == 5)
        {
            HP5.color = Color.white;
            HP4.color = Color.white;
            HP3.color = Color.white;
            HP2.color = Color.white;
            HP1.color = Color.white;
        }
        else if(HP.HP == 4)
        {
            HP4.color = Color.white;
            HP3.color = Color.white;
            HP2.color = Color.white;
            HP1.color = Color.white;
        }
            
        else if(HP.HP ==3)
        {
            HP3.color = Color.white;
            HP2.color = Color.white;
            HP1.color = Color.white;
        }
            
        else if(HP.HP ==2)
        {
            HP2.color = Color.white;
            HP1.color = Color.white;
        } 
            
        else if(HP.HP == 1)
            HP1.color = Color.white;
    }

}
