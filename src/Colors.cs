/*
 * Tints this object's material a fixed green when it starts.
 */
using UnityEngine;

public class Colors : MonoBehaviour {
    void Start () {
        GetComponent<Renderer>().material.color = new Color32(108, 208, 75, 255);
    }
}
