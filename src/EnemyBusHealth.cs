/*
 * Tracks an enemy vehicle's health and shows it on a fill-image bar. A collision with an object
 * tagged PKart, Traffic or TrafficEnemy costs 15 points. The once flag and HitCooldown allow at
 * most one hit per half second, and Smothup levels the vehicle's tilt 0.2 seconds after the hit.
 * When health first reaches zero or below, the vehicle's hoMove coroutines are stopped. Two
 * seconds later gravity is switched on and 100 is added to the saved TotalCash.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyBusHealth : MonoBehaviour
{
    public Image healthBar;
    

    int health = 100;
    int maxHealth = 100;
    bool once ;

    void Start()
    {
        once = true;
    }

    void Update()
    {
		
        // Keeps pitch and yaw but clears roll every frame.
        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, 0);
    }
  
    void OnCollisionEnter(Collision col)
    {
		if (col.collider.tag == "PKart" || col.collider.tag == "Traffic" || col.collider.tag == "TrafficEnemy")
        {
            // Damage is taken at most once per half second, since once is reset by HitCooldown.
            if (once == true)
            {
                Hit(15);
                StartCoroutine("Smothup", .2F);
                StartCoroutine(HitCooldown());
                once = false;
            }

        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (transform.tag == "Traffic")
        {

        }
    }
    void OnTriggerExit(Collider col)
    {
        if (transform.tag == "Traffic")
        {
            if (col.gameObject.tag == "Player")
            {

            }
        }
    }
    IEnumerator HitCooldown()
    {
       
        yield return new WaitForSeconds(.5f);
        once = true;
       
    }

    public void Hit(int damage)
    {
        health = health - damage;
        // Fill ratio; for example, one hit gives 85 / 100 = 0.85.
        healthBar.fillAmount = (float)health / maxHealth;
        // The second test is true only on the hit that crosses zero. For example, health 10 with
        // damage 15 gives -5, and -5 + 15 = 10 > 0, so the reward runs. A later hit from -5 gives
        // -20, and -20 + 15 = -5, so it does not run again.
        if (health <= 0 && health + damage > 0)
        {
            // On the hit that empties the health: stops the route movement, then after two seconds
            // drops the vehicle with gravity and adds 100 cash.
            transform.GetComponent<hoMove>().StopAllCoroutines();
            StartCoroutine(DropAndReward());
        }
        
    }
    IEnumerator Smothup(float t)
    {

        yield return new WaitForSeconds(t);

        // Clears both pitch and roll and keeps only the yaw.
        transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
    }
    IEnumerator DropAndReward()
    {
        yield return new WaitForSeconds(2f);
        transform.GetComponent<Rigidbody>().useGravity=true;
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);
       
    }
}
