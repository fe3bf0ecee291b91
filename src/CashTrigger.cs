using UnityEngine;

public class CashTrigger : MonoBehaviour
{
    public float sqrDistance = 180f;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" )
        {
            // The integer Random.Range excludes its upper bound, so each pickup adds 10 to 19
            // coins.
            GlobalObserver.inst.Cash += Random.Range(10, 20);
            SoundController.Instance.Play("coin");
            Pointer.inst.DestroyER(gameObject);
           
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    
}
