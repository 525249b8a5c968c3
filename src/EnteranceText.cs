/*
 * Shows a parking instruction for the current level when an object tagged PCar enters this
 * trigger. The level comes from the saved LevelNo preference. The matching text goes to
 * GamePlayUIController.ShowInsText, which clears it after three seconds. Levels 1 and 2 name the
 * ground level, levels 3 to 5 and 9 the first tower floor, and levels 6 to 8 and 10 the second
 * floor. Any other level number shows nothing.
 */
using UnityEngine;

public class EnteranceText : MonoBehaviour {

    int lvlNo;
    /// <summary>
    /// Set in the inspector; each matching trigger entry calls through it.
    /// </summary>
    public GamePlayUIController gpuic;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {



        // Refreshed every frame, so the trigger uses whatever LevelNo holds at the moment the car
        // enters.
        lvlNo = PlayerPrefs.GetInt("LevelNo");
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PCar")
        {
            if (lvlNo == 1)
            {
                gpuic.ShowInsText("Park your car on a highlighted parking spot in the ground level");
            }
            else  if (lvlNo == 2)
            {
                  gpuic.ShowInsText("Park your car on a highlighted parking spot in the ground level");
            }
            else  if (lvlNo == 3)
            {
                gpuic.ShowInsText("Park your car on a highlighted parking spot in the 1st parking floor of the tower");
            } 
            else  if (lvlNo == 4)
            {
                gpuic.ShowInsText("Park your car on a highlighted parking spot in the 1st parking floor of the tower");
            } 
            else  if (lvlNo == 5)
            {
                gpuic.ShowInsText("Park your car on a highlighted parking spot in the 1st parking floor of the tower");
            } 
            else  if (lvlNo == 6)
            {
                    gpuic.ShowInsText("Park your car on a highlighted parking spot in the 2nd parking floor of the tower");
            } 
            else  if (lvlNo == 7)
            {
                 gpuic.ShowInsText("Park your car on a highlighted parking spot in the 2nd parking floor of the tower");
            } 
            else  if (lvlNo == 8)
            {
               gpuic.ShowInsText("Park your car on a highlighted parking spot in the 2nd parking floor of the tower");
            } 
            else if (lvlNo == 9)
            {
                gpuic.ShowInsText("Park your car on a highlighted parking spot in the 1st parking floor of the tower");
            }
            else if (lvlNo == 10)
            {
                gpuic.ShowInsText("Park your car on a highlighted parking spot in the 2nd parking floor of the tower");
            }
        }
    }
}
