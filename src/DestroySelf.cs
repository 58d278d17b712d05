/*
 * DestroyNow destroys this script's whole GameObject; Unity completes the removal after the
 * current Update loop.
 */
using UnityEngine;
 
public class DestroySelf : MonoBehaviour 
{
     public void DestroyNow()
     {
         Destroy(gameObject);
     }
 }
