/*
 * Applies the selected super power while the projectile is in flight. Antigravity and magnet act
 * every frame while the pointer is held and energy is above zero, draining one energy per second.
 * Explosion, forward boost and rocket jump fire on click and pay a fixed cost. Update returns
 * early once the projectile is no longer thrown, so its reset branch no longer runs;
 * ProjectileIsStopped must be called when the projectile stops to restore gravity and hide the
 * particles.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public enum SuperPower {Explosion, Magnet, Antigravity, BoostForward, RocketJump}

public class SuperPowerScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler {

	[Header ("Game Manager Script référence")]
	public GameManagerScript GMS;

	Vector3 initialDirectionBeforeMagnet;
	float initialSpeedBeforeMagnet;
	bool keyIsDown = false;
	Vector3 velocitySmoothDamp = Vector3.zero;

	public void Update()
	{
		if (!GMS.projectile.isThrown)
			return;
		
		if (keyIsDown && GMS.energy > 0 )
		{
			if (GMS.superPower == SuperPower.Antigravity)
			{
				GMS.energy -= 1*Time.deltaTime;

				// Physics.gravity is global, so every rigidbody feels this upward pull, twice the
				// usual magnitude, until the release branch or ProjectileIsStopped restores -9.81.
				Physics.gravity = new Vector3 (0f, 19.62f, 0f);
				GMS.antiGravityParticle.gameObject.SetActive (true);
				GMS.antiGravityParticle.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition) + new Vector3 (0f, 0f, 10f);
				GMS.antiGravityParticle.transform.position = GMS.projectile.transform.position;
			}
			if (GMS.superPower == SuperPower.Magnet)
			{

				// Magnet only pulls toward a pointer that is right of the projectile on screen.
				// Returning here also skips the release branch for this frame.
				if (Camera.main.WorldToScreenPoint (GMS.projectile.transform.position).x > Input.mousePosition.x)
					return;

				GMS.energy -= 1*Time.deltaTime;

				Vector3 initialPixelPosition = Camera.main.WorldToScreenPoint(GMS.projectile.transform.position);
				Vector3 deltaMouseProjectile = Input.mousePosition - initialPixelPosition;
				// Turns the heading 10% per frame toward the pointer while keeping the speed
				// captured at pointer-down, so the magnet steers without accelerating.
				GMS.projectile.GetComponent<Rigidbody> ().velocity = initialSpeedBeforeMagnet* Vector3.Slerp (GMS.projectile.Direction, deltaMouseProjectile, 0.1f).normalized;

				GMS.magnetParticle.gameObject.SetActive (true);
				GMS.magnetParticle.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition) + new Vector3 (0f, 0f, 10f);

			}
		} else
		{
			// This branch runs on every frame the pointer is up or energy is spent, so gravity is
			// reset continuously while antigravity is selected.
			if (GMS.superPower == SuperPower.Antigravity)
			{
				Physics.gravity = new Vector3 (0f, -9.81f, 0f);
				GMS.antiGravityParticle.gameObject.SetActive (false);
			}
			if (GMS.superPower == SuperPower.Magnet)
			{
				GMS.magnetParticle.gameObject.SetActive (false);
			}
		}

	}

	// eteindre antigravité et magnet si projectile n'avance plus
	public void ProjectileIsStopped(){
		keyIsDown = false;
		Physics.gravity = new Vector3 (0f, -9.81f, 0f);
		GMS.antiGravityParticle.gameObject.SetActive (false);
		GMS.magnetParticle.gameObject.SetActive (false);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		
		if (!GMS.projectile.isThrown)
			return;			

		if (GMS.superPower == SuperPower.Magnet)
		{
			initialDirectionBeforeMagnet = GMS.projectile.GetComponent<Rigidbody> ().velocity.normalized;
			initialSpeedBeforeMagnet = GMS.projectile.GetComponent<Rigidbody> ().velocity.magnitude;
		}			

		keyIsDown = true;
	}
		
	public void OnPointerUp(PointerEventData eventData)
	{
		if (!GMS.projectile.isThrown)
			return;		

		if (GMS.superPower == SuperPower.Magnet)
		{
			// Restores the pre-magnet speed along the heading the steering left behind.
			GMS.projectile.GetComponent<Rigidbody> ().velocity = initialSpeedBeforeMagnet * GMS.projectile.GetComponent<Rigidbody> ().velocity.normalized;

		}

		keyIsDown = false;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!GMS.projectile.isThrown)
			return;		

		if (GMS.superPower == SuperPower.Explosion)
		{
			SuperPowerExplosion ();
		}

		if (GMS.superPower == SuperPower.BoostForward)
		{
			SuperPowerBoostForward ();
		}

		if (GMS.superPower == SuperPower.RocketJump)
		{
			SuperPowerRocketJump ();
		}
	}


	private void SuperPowerExplosion()
	{
		// Explosion works only when the pointer is at or left of the projectile on screen, and it
		// pushes the projectile away from the pointer.
		if (Camera.main.WorldToScreenPoint (GMS.projectile.transform.position).x < Input.mousePosition.x)
			return;

		if (GMS.energy >= 1)
		{
			GMS.energy--;
			Vector3 initialPixelPosition = Camera.main.WorldToScreenPoint(GMS.projectile.transform.position);
			Vector3 deltaPixelMouseProjectile = initialPixelPosition - Input.mousePosition;
			// The impulse equals the current speed: with mass 1 and speed 8, this adds 8 units of
			// velocity away from the pointer.
			GMS.projectile.GetComponent<Rigidbody>().AddForce(deltaPixelMouseProjectile.normalized * GMS.projectile.GetComponent<Rigidbody> ().velocity.magnitude, ForceMode.Impulse);

			ObjectPooler.Instance.SpawnFromPool ("SuperPowerExplosionParticle", Camera.main.ScreenToWorldPoint (Input.mousePosition), transform.rotation); // particule d'explosion
		}
	}

	private void SuperPowerBoostForward()
	{
		if (GMS.energy < GMS.EnergyCostPerUse)
			return;
		GMS.energy -= GMS.EnergyCostPerUse;
		// Adds an impulse equal to the current speed along +x: with mass 1, a projectile moving
		// right at 6 ends at 12.
		GMS.projectile.GetComponent<Rigidbody>().AddForce(Vector3.right * GMS.projectile.GetComponent<Rigidbody> ().velocity.magnitude, ForceMode.Impulse);
	}

	private void SuperPowerRocketJump()
	{
		if (GMS.energy < GMS.EnergyCostPerUse)
			return;
		GMS.energy -= GMS.EnergyCostPerUse;
		GMS.projectile.GetComponent<Rigidbody>().AddForce(Vector3.up * GMS.projectile.GetComponent<Rigidbody> ().velocity.magnitude, ForceMode.Impulse);
	}
		
}
