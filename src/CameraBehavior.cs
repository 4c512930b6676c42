/*
 * Holds the camera at its start position until the projectile is thrown. It then follows the
 * projectile, offset so that the shooting point maps to the start position lowered by 2.5, and
 * never drops left of or below the start.
 */
using UnityEngine;

public class CameraBehavior : MonoBehaviour
{
    [Header("Game Manager Script référence")]
    public GameManagerScript GMS;
    public Transform target;
    
    private Vector3 initialPosition;
    private bool followTarget = false;

    void Awake() {
        // Save our initial world position
        initialPosition = transform.position;
        target = GMS.projectile.transform;
    }
    
    void Update () {
        if(GMS.projectile.isThrown){
            // Example: start (0,0,-10), shooting point (1,1,0) and target (11,4,0) give (10, 0.5,
            // -10).
            Vector3 position = target.position + initialPosition - new Vector3(0, 2.5f, 0) - GMS.canon.shootingPoint.position;
            if(position.x < initialPosition.x){
                position.x = initialPosition.x;
            }

            if(position.y < initialPosition.y){
                position.y = initialPosition.y;
            }
            position.z = initialPosition.z;
            
            transform.position = position;
        } else {
            transform.position = initialPosition;
        }
    }
}
