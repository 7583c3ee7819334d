using UnityEngine;

public class BuyAtCS : MonoBehaviour
{
    Vector3 spawsnPos;
    GameObject place, per;
    public GameObject characterPrefabs;
    int count;

    // Start is called before the first frame update
    void Start()
    {
        count = 0;
        objectCreating();
    }

    // Update is called once per frame
    void Update()
    {
        // Together with the spawn in Start, this makes three characters, one per frame.
        if (count < 2)
        {
            objectCreating();
            count++;
        }
    }

    public void objectCreating()
    {
        // The spawn point is looked up by tag on every spawn, so it must exist.
        place = GameObject.FindGameObjectWithTag("resp");
        spawsnPos = place.transform.position;
        per = Instantiate(characterPrefabs, spawsnPos, Quaternion.identity);
    }
}
