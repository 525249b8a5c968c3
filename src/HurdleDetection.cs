/*
 * Tracks the player's health in a static field and shows it on a fill bar each frame. A collision
 * with any object not tagged Street, Passenger or GPlane costs 3 points. If that object is not
 * this one and contact points exist, a crash sound plays and the device vibrates. Once health is
 * zero or below, GamePlayController.Crashed is called on the object tagged GameController2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HurdleDetection : MonoBehaviour
{

    int maxHealth = 100;
    /// <summary>
    /// Static so that GamePlayUIController.AllsStaticZero can reset it; Start also sets it to
    /// maxHealth.
    /// </summary>
    public static int health = 100;
    public Image healthBar;
    int truckNo;
    public AudioClip crashS;
    float timeInHours;
    float distanceTravelled;


    // Use this for initialization
    void Start()
    {
        health = maxHealth;
    }

    // Update is called once per frame
    void Update()
    {
        healthBar.fillAmount = (float)health / maxHealth;
	
	}

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag != "Street" && col.gameObject.tag != "Passenger" && col.gameObject.tag != "GPlane")
        {
            if (col.transform != this.transform)
            {
                if (col.contacts.Length > 0)
                {

                    GetComponent<AudioSource>().PlayOneShot(crashS);
                    Handheld.Vibrate();

                }

            }

            Hit(3);
            StartCoroutine(WaitAfterHit());

        }




    }

    public void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag != "Street" && col.gameObject.tag != "Passenger" && col.gameObject.tag != "GPlane")
        {
            Debug.Log("OnExit " + col.gameObject.name);
            
        }
    }


    IEnumerator WaitAfterHit()
    {
        yield return new WaitForSeconds(1);
    }

    public void OnRefreshBtn()
    {
        // Lifts the vehicle 3 units straight up and leaves its rotation as it is.
        transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
    }

    public void Hit(int damage)
    {
        health -= damage;
        // Checked on every hit, so any hit at or below zero calls Crashed. For example, 33 hits of
        // 3 leave 1, and the 34th brings health to -2.
        if (health <= 0)
        {
            GameObject.FindWithTag("GameController2").GetComponent<GamePlayController>().Crashed();
            
        }
    }


}
