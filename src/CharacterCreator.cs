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
        // posNum is drawn from the old array length 17 minus one, giving 0 to 15, before place is
        // refilled, so at least 16 "Jork" objects must exist.
        posNum = Random.Range(0, place.Length-1);
        place = GameObject.FindGameObjectsWithTag("Jork");
        spawnPos = place[posNum].transform.position;
        num = Random.Range(0, characterPrefabs.Length);
        Instantiate(characterPrefabs[num], spawnPos, Quaternion.identity);
    }
}
