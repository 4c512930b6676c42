/*
 * Bobs the object up and down at speed units per second, staying within yMovement of its height at
 * Awake. The turn checks use the height from before this frame's step, so the object can overshoot
 * by up to one step.
 */
using UnityEngine;

public class YMovementBetweenTwoPosition : MonoBehaviour {

	private float yInitial;
	private bool goingDown;
	private bool goingUp = true;
	public float yMovement = 0.1f;
	public float speed = 0.2f;

	private void Awake()
	{
		yInitial = transform.position.y;
	}

	private void Update()
	{
		float yActuel = transform.position.y;

		if (goingUp)
		{
			transform.position = new Vector3 (transform.position.x, transform.position.y +  Time.deltaTime * speed, transform.position.z);
		}

		if (goingDown)
		{
			transform.position = new Vector3 (transform.position.x, transform.position.y -  Time.deltaTime * speed, transform.position.z);
		}

		if (yActuel > yInitial + yMovement)
		{
			goingDown = true;
			goingUp = false;
		}

		if (yActuel < yInitial - yMovement)
		{
			goingUp = true;
			goingDown = false;
		}
	}
}
