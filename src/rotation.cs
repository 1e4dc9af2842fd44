/*
 * Spins the object by a fixed number of degrees per axis about 60 times a second while it is
 * enabled. UI events can start and stop the spin through clickOn and clickOff.
 */
using UnityEngine;
using System.Collections;using System.Collections.Generic;

public class rotation : MonoBehaviour {

	public float xRotation;

	public float yRotation;

	public float zRotation;

	void OnEnable ()
    {
		// 0.0167 seconds is about 1/60, so a zRotation of 2 turns roughly 120 degrees per second.
		// Each call schedules its own repeat, and CancelInvoke stops all of them.
		InvokeRepeating("rotate", 0.0f, 0.0167f);
	}

	void OnDisable()
    {
		CancelInvoke();
	}

	public void clickOn()
    {
		InvokeRepeating("rotate", 0.0f, 0.0167f);

	}

	public void clickOff()
    {
		CancelInvoke();
	}

	void rotate()
    {
		transform.localEulerAngles += new Vector3(xRotation,yRotation,zRotation);
	}
}
