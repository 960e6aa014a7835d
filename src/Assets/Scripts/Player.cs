// ReSharper disable Unity.PreferNonAllocApi

using UnityEngine;

public class Player : MonoBehaviour
{
    [SerializeField]
    Rigidbody rb;
    [SerializeField]
    private GameObject deadEffect;

    [SerializeField]
    Score scoreC;

    [SerializeField]
    private float jumppower;
    [SerializeField]
    private float timeScale;

    private bool IsGround;
    private bool IsCrouch;

    private bool color;

    


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The serialized timeScale sets the global game speed every frame. It grows below by 0.01
        // per scaled second, so after 100 game seconds the speed is 1 higher.
        Time.timeScale = timeScale;
        // IsGround was set at the end of the previous frame.
        if (Input.GetKeyDown(KeyCode.Space) && IsGround)
        {
            rb.AddForce(Vector3.up * jumppower);
            IsCrouch = false;
        }
        if (IsCrouch)
        {
            // Each frame closes 10% of the gap toward half height.
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1.0f, 0.5f, 1.0f),0.1f);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1.0f, 1.0f, 1.0f),0.1f);
        }
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            // The toggle comes after the scaling step, so the new state first shows next frame.
            IsCrouch = !IsCrouch;
        }

        // A 0.1-radius sphere at the pivot, tested only against the "Ground" layer.
        IsGround = Physics.CheckSphere(transform.position, 0.1f, LayerMask.GetMask("Ground"));

        timeScale += Time.deltaTime * 0.01f;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Obstacle")
        {
            // This makes Score stop counting and slide in the result board.
            scoreC.isFinish = true;
            Instantiate(deadEffect, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Coin")
        {
            // Each coin adds 100 to coinCount, which Score adds into the total.
            scoreC.coinCount += 100;
            Destroy(other.gameObject);
        }
    }
}
