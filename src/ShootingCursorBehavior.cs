/*
 * Handles the aiming gesture. Pressing starts aiming the canon at the pointer, draws a dotted
 * guide line and shows a power bar whose progression oscillates between 0 and about 0.25.
 * Releasing hides the bar and starts the manager's throw coroutine, unless aiming was cancelled
 * because the canon reported it could not follow the pointer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShootingCursorBehavior : MonoBehaviour, IPointerDownHandler, IPointerUpHandler  {
    [Header("Game Manager Script référence")]
    public GameManagerScript GMS;
    [Header ("Cursor component")]
    public RectTransform powerBar;
    public UnityEngine.UI.Image progressBar1;
    public UnityEngine.UI.Image progressBar2;

    [Header ("Cursor properties")]
    public float speed;
    bool keyIsDown = false;
    float progression = 0f;
    bool Croit = false;
    bool Decroit = false;
    Vector2 initialInputMousePosition;


    public float Precision
    {
        // Scales progression to roughly 0 to 1. The value can slightly leave this range because
        // the bounce check runs after each step.
        get { return (progression / 0.25f); }
    }
	

	// Update is called once per frame
	void Update () {
		
		// Cursor following mouse
		if (keyIsDown) {
			bool hasMoved = GMS.canon.LookAtMouse ();

			DottedLine.Instance.DestroyAllDots ();
			DottedLine.Instance.DrawDottedLine (GMS.canon.shootingPoint.position, Camera.main.ScreenToWorldPoint (Input.mousePosition));

			powerBar.position = Camera.main.WorldToScreenPoint (GMS.canon.shootingPoint.position);
			powerBar.rotation = Quaternion.Euler (new Vector3 (0f, 0f, GMS.canon.shootingPoint.rotation.eulerAngles.z - 90));

			// Cancelling here makes the later pointer-up return early, so no throw happens; the
			// rest of this frame still runs.
			if (hasMoved == false) {
				powerBar.gameObject.SetActive (false);
				keyIsDown = false;
				DottedLine.Instance.DestroyAllDots ();
			}


			// With speed 0.5 and deltaTime 0.02, progression moves 0.01 per frame, so a rise from
			// 0 to 0.25 takes 25 frames.
			float positionToAdd = speed * Time.deltaTime;
			if (Croit) {
				progression += positionToAdd;
				if (progression >= 0.25f) {
					Croit = false;
					Decroit = true;
				}
			}

			else if (Decroit) {
				progression -= positionToAdd;
				if (progression < 0) {
					Croit = true;
					Decroit = false;
				}
			}

			// The two fills move in opposite directions: bar one falls from 0.5 to 0.25 while bar
			// two rises from 0 to 0.25.
			progressBar1.fillAmount = 0.5f - progression;
			progressBar2.fillAmount = progression;
		
		}

	}

	public void OnPointerDown(PointerEventData eventData)
	{
		
		if (GMS.projectile.isBeingThrown ||GMS.projectile.isThrown || GMS.projectile.isBeingStop)
			return;
		
		Croit = true;
		Decroit = false;
		progression = 0f;
		initialInputMousePosition = Input.mousePosition;
		GMS.canon.LookAtMouse ();

		powerBar.gameObject.SetActive (true);
		powerBar.position = Camera.main.WorldToScreenPoint (GMS.canon.shootingPoint.position);
		powerBar.rotation = Quaternion.Euler (new Vector3 (0f, 0f, GMS.canon.shootingPoint.rotation.eulerAngles.z - 90));
		keyIsDown = true;

		DottedLine.Instance.DrawDottedLine (GMS.canon.shootingPoint.position, Camera.main.ScreenToWorldPoint (Input.mousePosition));
	}
		
	public void OnPointerUp(PointerEventData eventData)
	{
		if (!keyIsDown)
			return;
		
		keyIsDown = false;
		powerBar.gameObject.SetActive (false);
		DottedLine.Instance.DestroyAllDots ();
		if (!GMS.projectile.isBeingThrown)
			StartCoroutine (GMS.ThrowProjectile ());
	}
}
