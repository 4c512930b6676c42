/*
 * Aims the cannon's rotating part at the mouse within angle limits and reports whether the aim
 * fell inside them. It also recolours every child renderer with a given material.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CanonBehavior : MonoBehaviour
{
    [Header("Game Manager Script référence")]
    public GameManagerScript GMS;
    [Header("Elements du canon")]
    public Transform body;
    public Transform partToRotate;
    public Transform shootingPoint;
    private Renderer[] renderers;
    [Header("Angle limite")]
    public float angleMin = 0;
    public float angleMax;


    private bool keyIsDown = false;

    void Awake(){

        // Applies a 45-degree start tilt about z. LookAtMouse later replaces the rotation
        // outright.
        partToRotate.RotateAround(partToRotate.position, Vector3.forward, 45);
        renderers = GetComponentsInChildren<Renderer>();
    }

    /// <summary>
    /// Returns true only when the mouse angle lies strictly between angleMin and angleMax. The
    /// barrel still turns to the clamped angle either way. Example: with limits 0 and 80 and the
    /// mouse straight left of the body, atan2 gives 180, so the result is false and the barrel sits
    /// at 80.
    /// </summary>
    public bool LookAtMouse(){
        bool response = true;

        Vector3 pos = Camera.main.WorldToScreenPoint(body.transform.position);
        Vector3 dir = (Input.mousePosition - pos);
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        if(angle < angleMax && angle > angleMin){
            response = true;
        }else{
            response = false;
        }


        angle = Mathf.Clamp(angle, angleMin, angleMax);
        partToRotate.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        return response;
    }

    public void ModifyColor(Material mat){
 
        // Renderers are gathered again on every call, so children added after Awake are recoloured
        // too.
        renderers = GetComponentsInChildren<Renderer>();

        for (int i = 0; i < renderers.Length; i++)
             {

                renderers[i].material = mat;
            
             }
    }
}
