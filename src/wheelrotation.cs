/*
 * Spins the object 10 degrees about x each frame.
 */
using UnityEngine;

public class wheelrotation : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
        transform.Rotate(10, 0, 0);
	}
}
