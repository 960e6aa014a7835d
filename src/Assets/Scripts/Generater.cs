/*
 * Spawns obstacles, roof pieces and coins at this object's position on random, self-repeating
 * timers. Start launches two coroutines that each restart themselves after a random wait. Generate
 * picks from the easy set while the linked Score's scoreCount is at most 3000, and from the harder
 * set after that. Each obstacle also starts one GenerateCoin. GenerateRoof places a flipped roof
 * piece with a random size at height 6 every 0.5–2 seconds. time needs at least two entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Generater : MonoBehaviour
{
    [SerializeField]
    GameObject[] easyobjects;
    [SerializeField]
    GameObject[] objects;
    [SerializeField]
    GameObject roof;
    [SerializeField]
    GameObject coin;
    [SerializeField]
    Score score;

    /// <summary>
    /// time[0] and time[1] bound the wait between obstacles, and time[0] also caps the coin delay.
    /// </summary>
    [SerializeField]
    float[] time;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("Generate");
        StartCoroutine("GenerateRoof");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator GenerateCoin()
    {
        // With time[0] = 1.5 the coin comes 0.3–1.4 s after its obstacle, so before the next
        // obstacle can spawn.
        yield return new WaitForSeconds(Random.Range(0.3f, time[0]-0.1f));
        // Lifted 0–2 units and turned 45° about z.
        Instantiate(coin, new Vector3(transform.position.x,transform.position.y + Random.Range(0.0f, 2.0f),transform.position.z), Quaternion.Euler(0.0f,0.0f,45.0f));
    }

    IEnumerator Generate()
    {
        if (score.scoreCount <= 3000)
        {
            Instantiate(easyobjects[Random.Range(0, easyobjects.Length)], transform.position, Quaternion.identity);
        }
        else
        {
            Instantiate(objects[Random.Range(0, objects.Length)], transform.position, Quaternion.identity);
        }
        StartCoroutine("GenerateCoin");
        yield return new WaitForSeconds(Random.Range(time[0],time[1]));
        // A fresh coroutine is started instead of looping, and this run then ends.
        StartCoroutine("Generate");
    }

    IEnumerator GenerateRoof()
    {
        // x follows the generator, while y and z are fixed.
        GameObject r = Instantiate(roof, new Vector3(transform.position.x,6.0f,0.0f), Quaternion.Euler(180.0f, 0.0f, 0.0f));
        r.transform.localScale = new Vector3(Random.Range(8.0f, 15.0f), Random.Range(2.0f, 5.0f), 1.0f);
        yield return new WaitForSeconds(Random.Range(0.5f,2.0f));
        StartCoroutine("GenerateRoof");
    }

    private void OnDrawGizmos()
    {
    }
}
