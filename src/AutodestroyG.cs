using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutodestroyG : MonoBehaviour
{
    public float time = 0f;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DestroyThis());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator DestroyThis()
    {
        // The delay is read once when Start runs, so changing time afterwards has no effect.
        yield return new WaitForSeconds(time);
        Destroy(this.gameObject);
    }
}
