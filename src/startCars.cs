/*
 * Keeps cars hidden until a collider whose name lacks "AI" stays in this trigger, then restores
 * each to its pose recorded in Start, activates it and resets its AICar_Script, one every 0.1 s.
 * When such a collider leaves, the cars are switched off at the same pace.
 */
using UnityEngine;
using System.Collections;

public class startCars : MonoBehaviour {
    public GameObject[] gameObects;
    public bool areStarted = false;
    private Vector3[] positionOfObjects;
    private Quaternion[] rotationOfObjects;
	// Use this for initialization

    public virtual void Start () {
        positionOfObjects = new Vector3[gameObects.Length];
        rotationOfObjects = new Quaternion[gameObects.Length];

        for (int i = 0; i < gameObects.Length; i++)
        {
            gameObects[i].SetActive(areStarted);
            positionOfObjects[i] = gameObects[i].transform.position;
            rotationOfObjects[i] = gameObects[i].transform.rotation;
        }
	}
	
    public virtual IEnumerator OnTriggerStay(Collider other)
    {
        if (!areStarted)
        {
         
              if (!(other.transform.name.Contains("AI")))
                {
                    // Set before the staggered loop so that later stays cannot restart it; with 5
                    // cars the last wakes 0.4 s after the first.
                    areStarted = true;
                    for (int i = 0; i < gameObects.Length; i++)
                    {
                        gameObects[i].transform.position = positionOfObjects[i];
                        gameObects[i].transform.rotation = rotationOfObjects[i];
                        gameObects[i].SetActive(true);
                        gameObects[i].GetComponent<AICar_Script>().Reset();
                        // Wakes one car every 0.1 s.
                        yield return new WaitForSeconds(.1f);
                    }

                }

            
        }
    }

    public virtual IEnumerator OnTriggerExit(Collider other)
    {
        if (!(other.transform.name.Contains("AI")))
        {
            for (int i = 0; i < gameObects.Length; i++)
            {
                gameObects[i].SetActive(false);
                yield return new WaitForSeconds(.1f);
            }
            // Cleared only after every car is off, so with 5 cars a restart is refused for 0.5 s.
            areStarted = false;
        }
    }
}
