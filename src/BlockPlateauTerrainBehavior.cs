/*
 * Runs one terrain tile. On Awake and after every move, it shows one random ground variant from
 * its children tagged "Terain_GroundBlock". It then hides all spawnable objects and, on a quarter
 * of calls, shows one of them near the spawn point. The three move methods differ only in which
 * axes they set.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockPlateauTerrainBehavior : MonoBehaviour
{
    /// <summary>
    /// Ground variants collected in Awake. After ChangeBlock, exactly one of them is active.
    /// </summary>
    private List<GameObject> blocks = new List<GameObject>();
    /// <summary>
    /// Awake appends the spawnPoint children to whatever the inspector already placed here.
    /// </summary>
    public List<GameObject> spawnableList = new List<GameObject>();
    public GameObject spawnPoint;

    public bool airBlock = true;

    void Update()   
    {

    }

    /// <summary>
    /// Collects the children before the first ChangeBlock. That call needs at least one tagged
    /// child, or the indexing throws.
    /// </summary>
    void Awake(){
        for(int i = 0; i < this.transform.childCount; i++){
            if(this.transform.GetChild(i).tag == "Terain_GroundBlock"){
                blocks.Add(this.transform.GetChild(i).gameObject);
            }
        }
        for(int i = 0; i < spawnPoint.transform.childCount; i++){
            spawnableList.Add(spawnPoint.transform.GetChild(i).gameObject);
        }

        ChangeBlock();
        SpawnSomething();
    }

    public void MoveTo(float newX){
        this.transform.position = new Vector3(newX, this.transform.position.y, this.transform.position.z);
        ChangeBlock();
        SpawnSomething();
    }

    public void MoveToY(float newY){
        this.transform.position = new Vector3(this.transform.position.x, newY, this.transform.position.z);
        ChangeBlock();
        SpawnSomething();
    }

    public void MoveTo(float newX, float newY){
        this.transform.position = new Vector3(newX, newY, this.transform.position.z);
        ChangeBlock();
        SpawnSomething();
    }

    public void ChangeBlock(){
        foreach(GameObject block in blocks){
            block.SetActive(false);
        }

        blocks[Random.Range(0, blocks.Count)].SetActive(true);
    }

    public void SpawnSomething(){
        foreach(GameObject s in spawnableList){
            s.SetActive(false);
        }
        // The int overload of Random.Range excludes its maximum, so r is 0-99. Three calls in four
        // return here with nothing shown.
        int r = Random.Range(0,100);
        if(r < 75){
            return;
        }
        int i = Random.Range(0, spawnableList.Count);
        spawnableList[i].SetActive(true);
        // Air tiles scatter the object within 4 units of spawnPoint on X and Y and force z to 0.
        // Other tiles place it exactly on spawnPoint.
        if(airBlock){
            spawnableList[i].transform.position = new Vector3(Random.Range(spawnPoint.transform.position.x - 4, spawnPoint.transform.position.x + 4), Random.Range(spawnPoint.transform.position.y - 4, spawnPoint.transform.position.y + 4), 0);
        }else{
            spawnableList[i].transform.position = spawnPoint.transform.position;
        }


    }
}
