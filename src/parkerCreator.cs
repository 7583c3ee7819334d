/*
 * Spawns visitors in rounds. Each time timeElasped reaches time, objectCreating places one copy of
 * the first prefab at a random "park1" object and one copy of the second at the "park2" object,
 * for ten rounds. time stays at 0 here, so a round runs every frame, and all ten finish in the
 * first ten frames.
 */
using UnityEngine;

public class parkerCreator : MonoBehaviour
{
    Vector3 spawnPos;
    GameObject[] parks1;
    GameObject park1;
    GameObject park2;
    int x;
    int num;
    int posNum;
    float time;

    public GameObject[] characterPrefabs;
    private float timeElasped;

    // Start is called before the first frame update
    void Start()
    {
        parks1 = GameObject.FindGameObjectsWithTag("park1");
        park2 = GameObject.FindWithTag("park2");
    }

    // Update is called once per frame
    void Update()
    {
        timeElasped += Time.deltaTime;

        if (timeElasped >= time)
        {
            if (x < 10)
            {
                objectCreating();
                x++;
            }
            else
            {
                return;
            }
            timeElasped = 0f;
        }
    }

    public void objectCreating()
    {
        // Integer Random.Range(0, Length) can pick any park1 object; if there are none, indexing
        // the empty array throws.
        park1 = parks1[Random.Range(0, parks1.Length)];
        spawnPos = park1.transform.position;

        Instantiate(characterPrefabs[0], spawnPos, Quaternion.identity);//어린이 나이틈
        Instantiate(characterPrefabs[1], park2.transform.position, Quaternion.identity);        
    }
}
