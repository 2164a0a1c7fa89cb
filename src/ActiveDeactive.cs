/*
 * Mirrors this component's enabled state onto two objects: enabling hides objectActive and shows
 * the optional objectNonActive, and disabling reverses both.
 */
using UnityEngine;

public class ActiveDeactive : MonoBehaviour {

	public GameObject objectActive,objectNonActive;
	void OnEnable () {
		objectActive.SetActive(false);
		if(objectNonActive!=null)objectNonActive.SetActive(true);
	}

	void OnDisable (){
		objectActive.SetActive(true);
		if(objectNonActive!=null)objectNonActive.SetActive(false);
	}
}
