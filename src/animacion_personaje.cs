/*
 * Does nothing at run time: Start and Update are both empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class animacion_personaje : MonoBehaviour {

    void Start () {

    }

    void Update () {

    }
}
