/*
 * A pickup that, on the first trigger entry by an object tagged Player, passes Amount to that
 * Player's Multiplier and plays its sound and animation. It hides its graphics 0.3 s later; Reset
 * rearms it.
 */
using UnityEngine;

public class Multiplier : MonoBehaviour {

    public GameObject Gfx;

    public int Amount = 2;
    bool activated = false;

    float timer;

    public Animator pickUpAnimator;

    // Update is called once per frame
    void Update () {
	    if(activated && timer < 0.3f)
        {
            timer += Time.deltaTime;
            // The timer stops advancing past 0.3, so Gfx is hidden once per pickup.
            if(timer >= 0.3f) Gfx.SetActive(false);
        }
	}

    void OnTriggerEnter(Collider other)
    {

        if (!activated && other.gameObject.CompareTag("Player"))
        {
            activated = true;
            other.GetComponent<Player>().Multiplier(Amount);
            GetComponent<AudioSource>().Play();
            pickUpAnimator.Play("CheckpointReached", -1, 0);
        }

    }

    public void Reset()
    {
        if (activated)
        {
            activated = false;
            Gfx.SetActive(true);
            timer = 0;
        }
    }

    
}
