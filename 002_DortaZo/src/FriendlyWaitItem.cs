/*
 * A component whose Start and Update bodies are empty.
 */
using UnityEngine;
using DortaZo;

public class FriendlyWaitItem : MonoBehaviour {

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
