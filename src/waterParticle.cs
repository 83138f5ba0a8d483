/*
 * Shows water particles while this object's trigger overlaps a collider tagged "water" and hides
 * them when it leaves, or on every frame the game is over or paused.
 */
using UnityEngine;

public class waterParticle : MonoBehaviour
{

    public GameObject waterParticles;
    // Use this for initialization
    void Start()
    {
        waterParticles.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Entry only fires once, so particles hidden during a pause stay off until the object
        // leaves the water and enters it again.
        if (GameConstants.isGameOver || GameConstants.pausegame)
        {
            waterParticles.SetActive(false);
        }
    }


    void OnTriggerEnter(Collider other)
    {
        Debug.Log("i m here  " + other.collider.tag);
        if (other.collider.tag == "water")
        {

            waterParticles.SetActive(true);
            Debug.Log("i m here  " + other.collider.tag);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.collider.tag == "water")
        {
            waterParticles.SetActive(false);

        }
    }
}
