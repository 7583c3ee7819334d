using UnityEngine;

/// <summary>
/// Same spawner as CharacterCreator but stops after 11 characters, one at Start and ten more.
/// </summary>
public class NoPlaCreator : MonoBehaviour
{
    public GameObject[] characterPrefabs;
    private GameObject[] place = new GameObject[17];
    Vector3 spawnPos;
    int x = 0;
    int num = 0;
    int posNum = 0;
    float time = 0;
    float timeElasped = 0;

    // Start is called before the first frame update
    void Start()
    {
        objectCreating();
    }

    // Update is called once per frame
    void Update()
    {
        timeElasped += Time.deltaTime;
        if(timeElasped >= time){
            if(x < 10)
            {
                objectCreating();
                x++;
            }
            else
            {
                return;
            }
            timeElasped = 0;
        }
    }

    public void objectCreating()
    {
        // place is refilled first, so posNum can be any of the "Jork" objects found.
        place = GameObject.FindGameObjectsWithTag("Jork");
        posNum = Random.Range(0, place.Length);
        spawnPos = place[posNum].transform.position;
        num = Random.Range(0, characterPrefabs.Length);
        Instantiate(characterPrefabs[num], spawnPos, Quaternion.identity);
    }
}
