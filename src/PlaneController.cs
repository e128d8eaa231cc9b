/*
 * Rescales this object's transform through ScaleController once, at startup.
 */
using UnityEngine;

public class PlaneController : MonoBehaviour {

	void Start () {
		ScaleController.setGameObjectScale (this.transform);
	}
}
