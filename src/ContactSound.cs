/*
 * Plays ContactClip on every trigger entry, but decrements uiyoux.shengming only once per
 * cooldown. After a hit, CanHit stays 0 until CooldownTicks passes 60, which takes 61 Update
 * frames.
 */
using UnityEngine;
[System.Serializable]


public class ContactSound : MonoBehaviour
{
public AudioClip ContactClip;
public int CanHit = 1;
public int CooldownTicks;
    
void Start () 
{
    }

// Update is called once per frame
void Update ()
{
        if (CanHit == 0)
            CooldownTicks++;
        if(CooldownTicks > 60)
        {
            CanHit = 1;
            CooldownTicks = 0;
        }
    }
    void OnTriggerEnter(Collider collider)
    {
        audio.clip = ContactClip;
        audio.Play();
        if(CanHit == 1)
        {
            uiyoux.shengming--;
            CanHit = 0;
            
        }
  
    }
}
