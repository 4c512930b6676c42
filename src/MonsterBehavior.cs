/*
 * Drives a ground monster. From Start it wanders in short random steps around its spawn x, turning
 * to face each step's direction. Other scripts hit it through the Attacked coroutine. A hit at
 * least equal to hp kills it once: it updates the game manager's kill counts and quest progress,
 * plays the death animation and then deactivates the object.
 */
using System.Collections;
using UnityEngine;

public class MonsterBehavior : MonoBehaviour
{
    [Header("Roaming")]
    float initialX;
    
    /// <summary>
    /// The monster never targets an x more than 8 from its spawn. Each step picks an offset from -2
    /// to 2, e.g. spawn 10, position 17.5, offset 1.5 gives 19, which is clamped to 18.
    /// </summary>
    float deltaXAcceptedFromInitialX = 8;
    float XDistanceMin = -2; 
    float XDistanceMax = 2;
    float speed = 0.8f; 
    float pauseTime = 1f;
    float deadTime = 5f;
    
    [Header("Stats")]
    public float deathAnimationTime;
    public float hp;

    [Header("Anim to play")]
    public string walkClip="Walk";
    public string idleClip="Idle";
    public string dieClip="Die";
    public string takeDamageClip="TakeDamage";
    Animator anim;
    bool isDying;


    private void Awake()
    {
        initialX = transform.position.x;
        anim = GetComponent<Animator>();
    }

    private void Start()
    {
        StartCoroutine(Roam());
    }

    // Shown again by its terrain block, the monster is alive again.
    private void OnEnable()
    {
        isDying = false;
    }

    IEnumerator Roam()
    {
        float X = Random.Range(XDistanceMin,XDistanceMax);
        float angleMin=0;
        float angleMax=360;
        // The yaw range follows the step's sign: 1 to 179 degrees for a positive offset and -179
        // to -1 for a negative one.
        if (X > 0)
        {
            angleMin = 1;
            angleMax = 179;
        }
        if (X < 0)
        {
            angleMin = -179;
            angleMax = -1;
        }
        if (X == 0)
        {
            angleMin = 0;
            angleMax = 360;
        }

        
        
        Vector3 target = new Vector3(Mathf.Clamp(transform.position.x + X, initialX - deltaXAcceptedFromInitialX, initialX + deltaXAcceptedFromInitialX), transform.position.y, transform.position.z);
        Vector3 initial = transform.position;
        transform.rotation = Quaternion.AngleAxis(Random.Range(angleMin, angleMax), Vector3.up);
      
        // moves
        anim.SetTrigger(walkClip);
        // At 0.8 per second the walk takes about 1.25 s. A pause of 0.5 to 1.5 s follows, then a
        // new Roam starts, so the loop chains itself.
        for (float i = 0; i < 1; i += (Time.deltaTime * speed))
        {

            transform.position = Vector3.Lerp(initial, target, i);
            yield return null;
        }
        anim.SetTrigger(idleClip);
        // pause
        yield return new WaitForSeconds(Random.Range(pauseTime * 0.5f, pauseTime * 1.5f));
        //repeat
        StartCoroutine(Roam());
        
    }

    public IEnumerator Attacked(float s)
    {
        // A dying monster takes no more hits, so its kill counts once.
        if (isDying)
            yield break;
        // A hit smaller than hp only plays the damage animation; hp itself is not lowered here.
        if (s >= hp)
        {
            isDying = true;
            // The game manager is looked up by its GameController tag on each kill.
            GameManagerScript gms = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManagerScript>();
            gms.monsterKilledThisRound++;
            if (gms.monsterKilledThisRound > gms.maxKill)
            {
                gms.maxKill = gms.monsterKilledThisRound;
            }

            if (gms.DQMGUI.quest2Value < gms.DQMGUI.quest2ValueToReach)
                gms.DQMGUI.quest2Value++;

            gms.finDeTirMenu.monsterKilled += 1;
            gms.explosionShootAudio.Play();
            anim.SetTrigger(dieClip);
            yield return new WaitForSeconds(deathAnimationTime);
            gameObject.SetActive(false);
        }
        else  {

            anim.SetTrigger(takeDamageClip);


        }
        yield return null;
    }

}
