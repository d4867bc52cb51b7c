/*
 * Marker component with empty hooks; VisualizerScript finds bars through it.
 */
using UnityEngine;

public class VisualizerObject : MonoBehaviour {
    #region Member Variables
    #endregion
    void Start () {
        
    }
	
    void Update () {
        
    }
}
