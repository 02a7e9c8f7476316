/*
 * Start and Update are empty, so attaching this component adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class RadioButtons : MonoBehaviour {


	void Start () {
	
	}
	
	void Update () {
	
	}
}
