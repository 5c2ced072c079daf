/*
 * Turns this object every frame so its forward axis faces PlayerJet.
 */
using UnityEngine;

public class lookatplayer : MonoBehaviour
{
    public Transform PlayerJet;

    void Start()
    {
       
    }


    void Update()
    {
        transform.LookAt(PlayerJet);
    }
}
