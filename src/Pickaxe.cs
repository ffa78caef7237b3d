/*
 * A MonoBehaviour whose Start and Update hooks do nothing.
 */
using DG.Tweening;
using UnityEngine;

public class Pickaxe : MonoBehaviour
{
    void Start()
    {
        
    }
 
    void Update()
    {
        
    }
}
