using UnityEngine;

/// <summary>
/// Spawns 41 random characters, one at Start and then one every frame while x counts to 40.
/// </summary>
public class CharacterCreator : MonoBehaviour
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
            if(x < 40)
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
