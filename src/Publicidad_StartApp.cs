/*
 * Declares an empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

using GoogleMobileAds.Api;


public class Publicidad_StartApp : MonoBehaviour
{
    
}
