/*
 * Holds three versions of a hold-to-charge meter driven by the Fire1 button. Each fills an Image's
 * fillAmount from indicatorTimer while the button is held. chargeFinal and chargeBar count up and
 * reset on release. chargeAnim1 counts down, fires chargeEvent when empty and then refills after
 * release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class chargeIndicator : MonoBehaviour
{
    
    public float indicatorTimer;
    public float maxIndicatorTimer = 1f;
    public Image chargeIndicatorUI;
    private UnityEvent chargeEvent = new UnityEvent();
    private bool shouldUpdate;

   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        chargeFinal();
    }


     void chargeFinal(){
        if(Input.GetButton("Fire1")) {
            indicatorTimer += Time.deltaTime;
            chargeIndicatorUI.enabled = true;
            // fillAmount is clamped to 0..1, so with maxIndicatorTimer at 1 the fill equals the
            // seconds held; for example, the meter is half full after 0.5 s.
            chargeIndicatorUI.fillAmount = indicatorTimer;
            if(indicatorTimer >= maxIndicatorTimer){
                Debug.Log("shoot bullet");
            }
        }

        if(Input.GetButtonUp("Fire1")) {
            // Releasing Fire1 drops all progress and hides the meter.
            indicatorTimer = 0f;
            chargeIndicatorUI.enabled = false;
        }
    }

    void chargeBar(){
        if(Input.GetButton("Fire1")) {
            indicatorTimer += Time.deltaTime;
            chargeIndicatorUI.enabled = true;
            chargeIndicatorUI.fillAmount = indicatorTimer;
            if(indicatorTimer >= maxIndicatorTimer){
                Debug.Log("shoot bullet");
            }
        }

        if(Input.GetButtonUp("Fire1")) {
            indicatorTimer = 0f;
            chargeIndicatorUI.enabled = false;
        }
    }

    void chargeAnim1(){
        if(Input.GetButton("Fire1")) {
            shouldUpdate = false;
            // Counts down while the button is held. With the timer at maxIndicatorTimer = 1, a
            // full charge takes one second.
            indicatorTimer -= Time.deltaTime;
            chargeIndicatorUI.enabled = true;
            chargeIndicatorUI.fillAmount = indicatorTimer;
            if(indicatorTimer <=0f){
                // On reaching zero, the timer and fill snap back to full, the meter hides, and
                // chargeEvent fires once for each completed charge.
                indicatorTimer = maxIndicatorTimer;
                chargeIndicatorUI.fillAmount = maxIndicatorTimer;
                
                
                chargeIndicatorUI.enabled = false;
                chargeEvent.Invoke();
            }
        } else if(shouldUpdate) {
            // After release, the meter refills at the same rate until it reaches
            // maxIndicatorTimer, then stops updating.
            indicatorTimer += Time.deltaTime;
            chargeIndicatorUI.fillAmount = indicatorTimer;
            if(indicatorTimer >= maxIndicatorTimer) {
                indicatorTimer = maxIndicatorTimer;
                chargeIndicatorUI.fillAmount = maxIndicatorTimer;
                chargeIndicatorUI.enabled = false;
                shouldUpdate = false;
            }
        }

        if(Input.GetButtonUp("Fire1")) {
            shouldUpdate = true;
        }
    }
}
