using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Objects : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        // WaitForSeconds uses scaled time, so objects are hidden sooner in real time as the game
        // speeds up. They are deactivated, not destroyed.
        yield return new WaitForSeconds(10.0f);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
    }
}
