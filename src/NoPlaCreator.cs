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
        // posNum comes from the preset length 17, giving 0 to 15, so at least 16 "Jork" objects
        // are needed.
        posNum = Random.Range(0, place.Length-1);
        place = GameObject.FindGameObjectsWithTag("Jork");
        spawnPos = place[posNum].transform.position;
        num = Random.Range(0, characterPrefabs.Length);
        Instantiate(characterPrefabs[num], spawnPos, Quaternion.identity);
    }
}
